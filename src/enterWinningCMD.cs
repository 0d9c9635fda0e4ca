/*
 * Console for the winning scene: only help and exit are recognised, exit returns to the main
 * scene, and any other input blanks the reply and plays the fuzzy beep.
 */
using UnityEngine;
using UnityEngine.UI;

public class enterWinningCMD : MonoBehaviour 
{
	public GameObject gameBodyText;
	public GameObject newGameCMD;
	public InputField gameInputField;
	public AudioClip beep;
	public AudioClip fuzzyBeep;
	
	void Start () 
	{
		gameInputField.Select();
		gameInputField.ActivateInputField();
	}
	
	void Update () 
	{
	}
	
	public void endGameInput ()
	{
		switch(newGameCMD.GetComponent<Text>().text.ToLower())
		{
			case "help":
			audio.clip = beep;
			gameBodyText.GetComponent<Text>().text = "exit";
				break;
			case "exit":
			audio.clip = beep;
			gameBodyText.GetComponent<Text>().text = "Exiting";
			Application.LoadLevel("Scene_main");
				break;
			
		default:
		audio.clip = fuzzyBeep;
		newGameCMD.GetComponent<Text>().text = string.Empty;
		gameBodyText.GetComponent<Text>().text = " ";
			break;
		
		}
		// The field is cleared and refocused after every command so the next one can be typed
		// straight away.
		gameInputField.text = string.Empty;
		audio.Play();
		gameInputField.Select();
		gameInputField.ActivateInputField();
	}
}
