/*
 * Reads the command typed in the game scene and steers the player through player_script's static
 * move and turn flags, which its Update reads every frame. Each reply replaces the body text
 * rather than appending to it, a fuzzy beep marks unknown input, and exit returns to the main
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class enterGameCMD : MonoBehaviour 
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
		// The whole lowercased string must match a case exactly, so input with extra spaces falls
		// through to default.
		switch(newGameCMD.GetComponent<Text>().text.ToLower())
		{
			// Move and turn each clear the other, so commands from here never make the player move
			// and turn at once.
			case "move":
			audio.clip = beep;
			player_script.move = true;
			player_script.turn = false;
			gameBodyText.GetComponent<Text>().text = "Moving";
				break;
			case "turn":
			audio.clip = beep;
			player_script.move = false;
			player_script.turn = true;
			gameBodyText.GetComponent<Text>().text = "turning";
				break;
			case "stop":
			audio.clip = beep;
			player_script.move = false;
			player_script.turn = false;
			gameBodyText.GetComponent<Text>().text = "Waiting for command";
				break;
			case "help":
			audio.clip = beep;
			player_script.move = false;
			player_script.turn = false;
			gameBodyText.GetComponent<Text>().text = "Move turn stop exit";
				break;
			case "exit":
			audio.clip = beep;
			player_script.move = false;
			player_script.turn = false;
			gameBodyText.GetComponent<Text>().text = "Exiting";
			Application.LoadLevel("Scene_main");
				break;
			
		default:
		audio.clip = fuzzyBeep;
		newGameCMD.GetComponent<Text>().text = string.Empty;
		gameBodyText.GetComponent<Text>().text = " ";
			break;
		
		}
		gameInputField.text = string.Empty;
		audio.Play();
		gameInputField.Select();
		gameInputField.ActivateInputField();
	}
}
