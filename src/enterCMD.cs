/*
 * Runs the main terminal: endInput echoes the typed command, lowercased, into the body text after
 * a ">" and passes it to checkCMD, which appends a reply, plays a beep or fuzzy beep, and records
 * first uses in sharedvalues. Screen height is tracked by counting lines rather than measuring
 * text, so every reply must add its own count, and once 22 are reached the body is wiped before
 * the next echo. Commands fall into regular ones, counted toward Totalcmd, and hidden ones, and
 * each distinct string is counted once. Some commands load other scenes or reset all shared
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class enterCMD : MonoBehaviour 
{
	public GameObject bodyText;
	public GameObject newCMD;
	public InputField inputField;
	/// <summary>
	/// Lines written since the last wipe: the echo adds one in endInput and each reply adds its own
	/// lines in checkCMD.
	/// </summary>
	int bodyTextLines;
	public AudioClip beep;
	public AudioClip fuzzyBeep;
	
	void Start () 
	{
		// Focusing the field at start lets the player type without clicking it first.
		bodyTextLines = 0;
		inputField.Select();
		inputField.ActivateInputField();
	}
	
	void Update () 
	{
	}
	
	public void endInput ()
	{
		// An ordinary command adds two lines, the echo and the reply; e.g. at 20 a "dir" brings
		// the count to 22, so the next command wipes the body before echoing.
		if (bodyTextLines >= 22)
		{
			bodyText.GetComponent<Text>().text = string.Empty;
			bodyTextLines = 0;	
		}
		bodyText.GetComponent<Text>().text += ">";
		// Lowercasing here and in the call below makes matching case-insensitive, so "HELP" runs
		// the help case.
		bodyText.GetComponent<Text>().text += newCMD.GetComponent<Text>().text.ToLower();
		bodyText.GetComponent<Text>().text += "\n";
		
		checkCMD (newCMD.GetComponent<Text>().text.ToLower());
		// Runs after checkCMD, so a case that sets the count to 0 ends at 1.
		bodyTextLines ++;
		inputField.Select();
		inputField.ActivateInputField();
	}
	
	void checkCMD (string cmd)
	{
		inputField.text = string.Empty;
		
		
			// Which flag a case sets decides which found list and counter it may add to below;
			// cases that set neither are never recorded.
			bool isCMD = false;
			bool isHiddenCMD = false;
				
		switch(cmd)
		{
		case "stats":
			audio.clip = beep;		
			
			// Reads the live counters and totals from sharedvalues, so it reflects discoveries
			// made earlier in the session.
			bodyText.GetComponent<Text>().text += "CMD: " + sharedvalues.cmdDiscovered + "/" + sharedvalues.Totalcmd;
			bodyText.GetComponent<Text>().text += "  ---  ";
			bodyText.GetComponent<Text>().text += "game: " + sharedvalues.gamesDiscovered + "/" + sharedvalues.Totalgames;
			bodyText.GetComponent<Text>().text += "  ---  ";
			bodyText.GetComponent<Text>().text += "Hidden CMD: " + sharedvalues.hiddenCMDDiscovered + "/" + sharedvalues.TotalHiddenCMD;
			bodyText.GetComponent<Text>().text += "  ---  ";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isCMD = true;
			break;
		case "dir":
			audio.clip = beep;		
			
			bodyText.GetComponent<Text>().text += "game";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isCMD = true;
			break;
		case "run game":
			audio.clip = beep;		
			
			// FDL is tested before FDS, so only FDL reaches the game; the insert buttons keep at
			// most one of them true.
			if (sharedvalues.FDL == true)
			{
				bodyText.GetComponent<Text>().text += "Loading...";
				// Set rather than incremented, so repeated runs leave it at 1, matching
				// Totalgames.
				sharedvalues.gamesDiscovered = 1;
				// The call returns and checkCMD carries on, so the reply line, beep and discovery
				// record below still happen.
				Application.LoadLevel("Scene_Game");
			}
			else if (sharedvalues.FDS == true)
			{
				bodyText.GetComponent<Text>().text += "corrupt data";
			}
			else
			{
				bodyText.GetComponent<Text>().text += "can not find data";
			}
			
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isCMD = true;
			break;
		case "clear":
			audio.clip = beep;		
			// The echo of "clear" itself was appended in endInput, so it is wiped too.
			bodyText.GetComponent<Text>().text = string.Empty;
			bodyTextLines = 0;
			isCMD = true;
			break;
		case "help":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "help - stats - clear - dir - run ... - credit";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isCMD = true;
			break;
		case "credit":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "BOS done by Sample Studio --- www.sample-studio.example";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "as an entry for Global Game Jam 2015 --- www.globalgamejam.com";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Programmer: Alex Carter --- @AlexCarter";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Artiest: Sam Rivers (Sam) --- @SamRivers";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Special Thanks to:";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Chris Lane --- @ChrisLane";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Host Venue (Jam Site) --- www.venue.example";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "\n";
			bodyText.GetComponent<Text>().text += "Note: some SFX are from soundbible.com";
			bodyText.GetComponent<Text>().text += "\n";
			// Eleven matches the number of "\n" appended in this case.
			bodyTextLines += 11;
			isCMD = true;
			break;
		// An empty command counts as hidden and is recorded once as ""; it sets no clip, so the
		// clip left from the previous command plays again.
		case "":
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
				
				
				
				
				
				
		
		//						#### Hidden Command
		case "alex":
			// Each hidden case writes one line and sets isHiddenCMD, so its first use raises
			// hiddenCMDDiscovered.
			audio.clip = beep;
			audio.clip = beep;		
			bodyText.GetComponent<Text>().text += "alex is the programmer";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;	
			isHiddenCMD = true;
			break;
		case "sam":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "sam is the artiest";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "chris":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "chris is the game tester";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "sample studio":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "SAMPLE STUDIO a Passionate Indie Game Developer Team --- www.sample-studio.example";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "ggj15":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "this game made in Global Game Jam 2015 www.GlobalGameJam.com";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
			
		case "lost":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "why are you in (anonymous messages) world";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "fuck":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "not appropriate command";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "share":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "yes please we need your support ^_^";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "what to do?":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "Figure it out urself...kidding...try to run the (game) and beat it";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "reset":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "No keep going...";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "exit":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "No way you are stuck here hahahaha!";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "end":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "Its ur end not mine!";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "go to hell":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "ok but you are coming with me!";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		case "what do we do now?":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "i don't know!!! imagine if this was a game jam theme!...Crazy huh!!";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			isHiddenCMD = true;
			break;
		// Wipes every discovery list, counter and flag in sharedvalues except the totals, then
		// loads Scene_loading; it sets neither flag, so it is not recorded, and it adds no newline
		// or line count.
		case "fuck you":
			audio.clip = beep;
			bodyText.GetComponent<Text>().text += "..................";
			sharedvalues.cmdFoundList.Clear();
			sharedvalues.hiddenCMDFoundList.Clear();
			sharedvalues.cmdDiscovered = 0;
			sharedvalues.hiddenCMDDiscovered = 0;
			sharedvalues.FDL = false;
			sharedvalues.FDS = false;
			sharedvalues.mainPower = false;
			sharedvalues.Power = false;
			sharedvalues.gamesDiscovered = 0;
			Application.LoadLevel("Scene_loading");
			break;

//				### worng CMD
			default:
			audio.clip = fuzzyBeep;
			bodyText.GetComponent<Text>().text += "incorrect command";
			bodyText.GetComponent<Text>().text += "\n";
			bodyTextLines ++;
			break;
		
		}
		audio.Play();

		// Checking the list first keeps counts to one per distinct string: typing "dir" twice
		// raises cmdDiscovered once.
		if (sharedvalues.cmdFoundList.Exists(x => x == cmd) == false)
		{
		if (isCMD == true)
		{
				sharedvalues.cmdFoundList.Add(cmd);
				sharedvalues.cmdDiscovered ++;
		}
		}



		// Hidden commands use a separate list, so the same count-once rule applies to them
		// independently.
		if (sharedvalues.hiddenCMDFoundList.Exists(x => x == cmd) == false)
		{
		if (isHiddenCMD == true)
		{
				sharedvalues.hiddenCMDFoundList.Add(cmd);
				sharedvalues.hiddenCMDDiscovered ++;
		}
		}
		


	}

}
