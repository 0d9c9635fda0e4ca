/*
 * Button handlers for the terminal scenes: most play a click or startup clip on this object's
 * audio source and set power or FDL/FDS flags in sharedvalues, which powerBtn_script and enterCMD
 * read later, while two others only change scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttons_script : MonoBehaviour 
{

	public AudioClip buttonSound;
	public AudioClip computerStartUp;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void mainPower()
	{
		audio.clip = buttonSound;
		audio.Play();
		sharedvalues.mainPower = true;
		}

	public void PowerOn()
	{
		audio.clip = computerStartUp;
		audio.Play();
		sharedvalues.Power = true;
	}
	
	public void PowerOff()
	{
		audio.clip = buttonSound;
		audio.Play();
		sharedvalues.Power = false;
	}
	
	public void backEnd()
	{
		Application.LoadLevel("Scene_BackEnd");
	}
	
	public void mainScene()
	{
		Application.LoadLevel("Scene_main");
	}

	
	public void btnFDL ()
	{
		audio.clip = buttonSound;
		audio.Play();
	}
	
	public void btnFDS ()
	{
		audio.clip = buttonSound;
		audio.Play();
	}
	
	/// <summary>
	/// inserFDL and inserFDS keep FDL and FDS exclusive, and that decides which branch enterCMD's
	/// run game takes.
	/// </summary>
	public void inserFDL ()
	{
		sharedvalues.FDL = true;
		sharedvalues.FDS = false;
	}
	
	public void inserFDS ()
	{
		sharedvalues.FDL = false;
		sharedvalues.FDS = true;
	}
}
