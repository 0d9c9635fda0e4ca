/*
 * Moves along the local up axis or spins about the local z axis per the static flags; touching a
 * "border" trigger restarts Scene_Game, and touching a "goal" trigger loads Scene_Winner.
 */
using UnityEngine;

public class player_script : MonoBehaviour 
{
	public static bool move;
	public static bool turn;
	
	void Start () 
	{
		// Statics outlive scene loads, so they are reset whenever the scene starts, e.g. after a
		// border restart.
		move = false;
		turn = false;
	}
	
	void Update () 
	{
		if (move == true)
		{
			// About 0.67 units per second; turning below is 20 degrees per second.
			transform.Translate(Vector3.up * Time.deltaTime/1.5f);
		}
		
		if (turn == true)
		{
			transform.Rotate(Vector3.forward * Time.deltaTime * 20);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag == "border")
		{
			Application.LoadLevel("Scene_Game");
		}
		if(other.tag == "goal")
		{
			Application.LoadLevel("Scene_Winner");
		}
	}
}
