/*
 * Static state shared by the terminal, button and game scenes and kept across scene loads:
 * discovery counters with the totals shown by stats, found lists that stop double counting, and
 * the power and FDL/FDS flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class sharedvalues : MonoBehaviour 
{
	public static int gamesDiscovered = 0;
	public static int Totalgames = 1;
	
	public static int cmdDiscovered = 0;
	/// <summary>
	/// Matches the six cases in enterCMD that set isCMD.
	/// </summary>
	public static int Totalcmd = 6;
	
	public static int hiddenCMDDiscovered = 0;
	public static int TotalHiddenCMD = 16;
	
	public static bool FDL = false;
	public static bool FDS = false;
	
	public static bool mainPower = false;
	
	public static bool Power = false;
	
	public static List<string> cmdFoundList = new List<string>();
	public static List<string> hiddenCMDFoundList = new List<string>();
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
