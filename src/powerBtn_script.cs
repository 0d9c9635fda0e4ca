/*
 * At scene start the button is usable only after mainPower is set, and if Power is already on it
 * shows the terminal objects and hides itself, restoring the powered view on return.
 */
using UnityEngine;
using UnityEngine.UI;

public class powerBtn_script : MonoBehaviour 
{
	public GameObject Txt_Header;
	public GameObject Txt_Body;
	public GameObject img_powerLED;
	public GameObject Btn_Power_on;
	public GameObject InputField;

	void Start () 
	{
		GetComponent<Button>().interactable = sharedvalues.mainPower;
if (sharedvalues.Power == true)
	{
		Txt_Header.active = true;
		Txt_Body.active = true;
		img_powerLED.active = true;
		Btn_Power_on.active = true;
		InputField.active = true;

		gameObject.active = false;
	}
	}	
	void Update () 
	{
	}
}
