/*
 * Keeps this object alive across scene loads, then opens the main scene.
 */
using UnityEngine;

public class BGmusic : MonoBehaviour 
{
	void Awake () 
	{
		DontDestroyOnLoad(transform.gameObject);
				Application.LoadLevel("Scene_main");
	}
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
