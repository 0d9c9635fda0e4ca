/*
 * Drives each BOS script the way its scene would. A test builds the script's objects by hand,
 * sends Unity's message names through SendMessage, and checks the body text, the clip played,
 * sharedvalues and the requested level. xUnit makes a new Tests instance for each test, so the
 * constructor resets the static state the scripts share, and parallel runs are turned off. The
 * last test plays a whole session through Program.Main, with scripted console input.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the scripts share static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
	AudioClip beep = new AudioClip();
	AudioClip fuzzyBeep = new AudioClip();
	GameObject body = new GameObject("Txt_Body");
	GameObject typed = new GameObject("Text");
	/// <summary>
	/// Set by Field, so Type and the asserts can reach the field of the script under test.
	/// </summary>
	InputField input;

	public Tests ()
	{
		// These statics outlive a test. Without this reset, counts and found-lists would carry
		// over from earlier tests.
		sharedvalues.gamesDiscovered = 0;
		sharedvalues.cmdDiscovered = 0;
		sharedvalues.hiddenCMDDiscovered = 0;
		sharedvalues.FDL = false;
		sharedvalues.FDS = false;
		sharedvalues.mainPower = false;
		sharedvalues.Power = false;
		sharedvalues.cmdFoundList.Clear();
		sharedvalues.hiddenCMDFoundList.Clear();
		player_script.move = false;
		player_script.turn = false;
		Application.loadedLevelName = null;
		body.AddComponent<Text>();
		typed.AddComponent<Text>();
	}

	/// <summary>
	/// Every script object gets an AudioSource because the scripts play their clips through audio.
	/// </summary>
	static T Make<T> () where T : MonoBehaviour, new()
	{
		GameObject o = new GameObject(typeof(T).Name);
		o.AddComponent<AudioSource>();
		return o.AddComponent<T>();
	}

	// an input field object with its script, as the scenes hold it
	T Field<T> () where T : MonoBehaviour, new()
	{
		T script = Make<T>();
		input = script.gameObject.AddComponent<InputField>();
		return script;
	}

	enterCMD Terminal ()
	{
		enterCMD terminal = Field<enterCMD>();
		terminal.bodyText = body;
		terminal.newCMD = typed;
		terminal.inputField = input;
		terminal.beep = beep;
		terminal.fuzzyBeep = fuzzyBeep;
		return terminal;
	}

	// types a line and ends its edit; returns the body text
	string Type (MonoBehaviour script, string line)
	{
		// Mirrors Program.Type. enterCMD ends its edit on endInput, and the game and winner
		// scripts on endGameInput.
		input.text += line;
		typed.GetComponent<Text>().text = input.text;
		script.gameObject.SendMessage(script is enterCMD ? "endInput" : "endGameInput");
		return body.GetComponent<Text>().text;
	}

	[Fact]
	public void BGmusicKeepsItsObjectAndLoadsTheMainScene ()
	{
		BGmusic music = Make<BGmusic>();
		music.gameObject.SendMessage("Awake");
		Assert.Contains(music.gameObject, UnityEngine.Object.keptOnLoad);
		Assert.Equal("Scene_main", Application.loadedLevelName);
	}

	// a click on a fresh computer; returns the clip that it played
	AudioClip Click (string method)
	{
		// A fresh computer for each call, so the returned clip comes from this click alone. The
		// result is null when nothing played.
		buttons_script buttons = Make<buttons_script>();
		buttons.buttonSound = beep;
		buttons.computerStartUp = fuzzyBeep;
		buttons.gameObject.SendMessage(method);
		return buttons.audio.isPlaying ? buttons.audio.clip : null;
	}

	[Fact]
	public void ButtonsSwitchPowerLoadScenesAndInsertDisks ()
	{
		// mainPower plays buttonSound, PowerOn plays computerStartUp, and PowerOff plays
		// buttonSound again.
		Assert.Equal(beep, Click("mainPower"));
		Assert.True(sharedvalues.mainPower);
		Assert.Equal(fuzzyBeep, Click("PowerOn"));
		Assert.True(sharedvalues.Power);
		Assert.Equal(beep, Click("PowerOff"));
		Assert.False(sharedvalues.Power);
		Click("backEnd");
		Assert.Equal("Scene_BackEnd", Application.loadedLevelName);
		Click("mainScene");
		Assert.Equal("Scene_main", Application.loadedLevelName);
		Click("inserFDL");
		Assert.True(sharedvalues.FDL && !sharedvalues.FDS);
		Click("inserFDS");
		Assert.True(sharedvalues.FDS && !sharedvalues.FDL);
		Assert.Equal(beep, Click("btnFDL"));
		Assert.Equal(beep, Click("btnFDS"));
	}

	/// <summary>
	/// Hides the shown objects the way the scene does, then sends Start.
	/// </summary>
	powerBtn_script StartPowerButton ()
	{
		GameObject o = new GameObject("Btn_Power");
		o.AddComponent<Button>();
		powerBtn_script power = o.AddComponent<powerBtn_script>();
		power.Txt_Header = new GameObject("Txt_Header");
		power.Txt_Body = new GameObject("Txt_Body");
		power.img_powerLED = new GameObject("img_powerLED");
		power.Btn_Power_on = new GameObject("Btn_Power_on");
		power.InputField = new GameObject("InputField");
		foreach (GameObject shown in Shown(power))
			shown.active = false;
		o.SendMessage("Start");
		return power;
	}

	static GameObject[] Shown (powerBtn_script power)
	{
		return new GameObject[] { power.Txt_Header, power.Txt_Body, power.img_powerLED, power.Btn_Power_on, power.InputField };
	}

	[Fact]
	public void PowerButtonShowsTheTerminalOnlyWithPower ()
	{
		// Main power alone is not enough: with Power false the button stays usable and everything
		// stays hidden. With Power true, the terminal is shown and the power button itself is
		// hidden.
		sharedvalues.mainPower = true;
		powerBtn_script off = StartPowerButton();
		Assert.True(off.GetComponent<Button>().interactable);
		Assert.All(Shown(off), o => Assert.False(o.active));
		Assert.True(off.gameObject.active);

		sharedvalues.mainPower = false;
		sharedvalues.Power = true;
		powerBtn_script on = StartPowerButton();
		Assert.False(on.GetComponent<Button>().interactable);
		Assert.All(Shown(on), o => Assert.True(o.active));
		Assert.False(on.gameObject.active);
	}

	[Fact]
	public void TerminalEchoesAndAnswersCommands ()
	{
		enterCMD terminal = Terminal();
		// The command is echoed in lower case, the beep plays, and the field is emptied for the
		// next line.
		Assert.Equal(">help\nhelp - stats - clear - dir - run ... - credit\n", Type(terminal, "HELP"));
		Assert.Equal(beep, terminal.audio.clip);
		Assert.True(terminal.audio.isPlaying);
		Assert.Equal(string.Empty, input.text);
		Assert.EndsWith(">dir\ngame\n", Type(terminal, "dir"));
		Assert.Contains("Programmer: Alex Carter", Type(terminal, "credit"));
		// After help, dir and credit, stats reports 3. The final count of 5 includes stats and
		// clear, but not the unknown xyzzy.
		Assert.EndsWith(">stats\nCMD: 3/6  ---  game: 0/1  ---  Hidden CMD: 0/16  ---  \n", Type(terminal, "stats"));
		Assert.Equal(string.Empty, Type(terminal, "clear"));
		Assert.Equal(">xyzzy\nincorrect command\n", Type(terminal, "xyzzy"));
		Assert.Equal(fuzzyBeep, terminal.audio.clip);
		Assert.Equal(5, sharedvalues.cmdDiscovered);
	}

	[Fact]
	public void RunGameNeedsTheGoodDisk ()
	{
		enterCMD terminal = Terminal();
		// With no disk the answer is "can not find data". The FDS disk gives "corrupt data", with
		// no load and no game counted. Only FDL loads the game.
		Assert.EndsWith("can not find data\n", Type(terminal, "run game"));
		sharedvalues.FDS = true;
		Assert.EndsWith("corrupt data\n", Type(terminal, "run game"));
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(0, sharedvalues.gamesDiscovered);
		sharedvalues.FDS = false;
		sharedvalues.FDL = true;
		Assert.EndsWith("Loading...\n", Type(terminal, "run game"));
		Assert.Equal("Scene_Game", Application.loadedLevelName);
		Assert.Equal(1, sharedvalues.gamesDiscovered);
	}

	[Fact]
	public void CommandsCountOnceAndHiddenOnesApart ()
	{
		enterCMD terminal = Terminal();
		// HELP above was answered as help, so "Alex" repeats "alex". The five lines add two hidden
		// commands and one plain one, because repeats are not counted again.
		Assert.EndsWith("alex is the programmer\n", Type(terminal, "alex"));
		Type(terminal, "Alex");
		Type(terminal, "");
		Type(terminal, "dir");
		Type(terminal, "dir");
		Assert.Equal(2, sharedvalues.hiddenCMDDiscovered);
		Assert.Equal(1, sharedvalues.cmdDiscovered);
	}

	[Fact]
	public void TheRudeCommandResetsEverything ()
	{
		enterCMD terminal = Terminal();
		Type(terminal, "dir");
		Type(terminal, "sam");
		// Sets every flag so the rude command can be seen clearing all of them.
		sharedvalues.FDL = sharedvalues.FDS = sharedvalues.mainPower = sharedvalues.Power = true;
		sharedvalues.gamesDiscovered = 1;
		Type(terminal, "fuck you");
		Assert.Empty(sharedvalues.cmdFoundList);
		Assert.Empty(sharedvalues.hiddenCMDFoundList);
		Assert.Equal(0, sharedvalues.cmdDiscovered + sharedvalues.hiddenCMDDiscovered + sharedvalues.gamesDiscovered);
		Assert.False(sharedvalues.FDL || sharedvalues.FDS || sharedvalues.mainPower || sharedvalues.Power);
		Assert.Equal("Scene_loading", Application.loadedLevelName);
	}

	[Fact]
	public void BodyIsEmptiedOnceTwentyTwoLinesAreReached ()
	{
		enterCMD terminal = Terminal();
		// Eleven dir lines add two body lines each, 22 in all. The twelfth empties the body before
		// answering, so only its own two lines remain.
		for (int i = 0; i < 11; i++)
			Type(terminal, "dir");
		Assert.Equal(">dir\ngame\n", Type(terminal, "dir"));
	}

	[Fact]
	public void GameCommandsSteerThePlayer ()
	{
		enterGameCMD game = Field<enterGameCMD>();
		game.gameBodyText = body;
		game.newGameCMD = typed;
		game.gameInputField = input;
		game.beep = beep;
		game.fuzzyBeep = fuzzyBeep;
		// In the game, replies replace the body instead of adding to it.
		Assert.Equal("Moving", Type(game, "Move"));
		Assert.True(player_script.move && !player_script.turn);
		Assert.Equal("turning", Type(game, "turn"));
		Assert.True(player_script.turn && !player_script.move);
		Assert.Equal("Waiting for command", Type(game, "stop"));
		Assert.False(player_script.turn || player_script.move);
		Assert.Equal("Move turn stop exit", Type(game, "help"));
		Assert.Equal(beep, game.audio.clip);
		// An unknown game command answers a single space and plays fuzzyBeep.
		Assert.Equal(" ", Type(game, "jump"));
		Assert.Equal(fuzzyBeep, game.audio.clip);
		Assert.Equal(string.Empty, typed.GetComponent<Text>().text);
		Assert.Equal(string.Empty, input.text);
		Assert.Null(Application.loadedLevelName);
		Type(game, "exit");
		Assert.Equal("Scene_main", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerMovesAlongItsUpTurnsAboutZAndMeetsBorderAndGoal ()
	{
		player_script player = new GameObject("player").AddComponent<player_script>();
		// Turned 90° about z, Translate turns up (0, 1) into (-1, 0). The move therefore shows up
		// on x only, as -0.2 at this deltaTime.
		player.transform.eulerAngles = new Vector3(0, 0, 90);
		Time.deltaTime = 0.3f;
		player_script.move = true;
		player.gameObject.SendMessage("Update");
		Assert.Equal(-0.2f, player.transform.position.x, 4);
		Assert.Equal(0f, player.transform.position.y, 4);
		player_script.move = false;
		player_script.turn = true;
		// Turning adds 6 to z here and leaves the position where it was.
		player.gameObject.SendMessage("Update");
		Assert.Equal(96f, player.transform.eulerAngles.z, 4);
		Assert.Equal(-0.2f, player.transform.position.x, 4);

		// Untagged must come first: loadedLevelName is not reset inside the loop, so the null
		// check holds only before border or goal has set it.
		foreach (string tag in new string[] { "Untagged", "border", "goal" })
		{
			GameObject other = new GameObject(tag);
			other.tag = tag;
			player.gameObject.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
			Assert.Equal(tag == "border" ? "Scene_Game" : tag == "goal" ? "Scene_Winner" : null, Application.loadedLevelName);
		}
	}

	[Fact]
	public void WinnerScreenAnswersHelpAndExit ()
	{
		enterWinningCMD winner = Field<enterWinningCMD>();
		winner.gameBodyText = body;
		winner.newGameCMD = typed;
		winner.gameInputField = input;
		winner.beep = beep;
		winner.fuzzyBeep = fuzzyBeep;
		// On the winner screen, help lists only exit. Anything else plays fuzzyBeep and loads
		// nothing.
		Assert.Equal("exit", Type(winner, "help"));
		Assert.Equal(beep, winner.audio.clip);
		Type(winner, "again");
		Assert.Equal(fuzzyBeep, winner.audio.clip);
		Assert.Null(Application.loadedLevelName);
		Type(winner, "exit");
		Assert.Equal("Scene_main", Application.loadedLevelName);
	}

	[Fact]
	public void ExamplePlaysTheWalkThroughToTheWinnerScreen ()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// "hello" is not typed because the field is still hidden, and "click jump" matches no
		// method. The second mainScene rebuilds the main scene with the power on, so the terminal
		// shows. After run game, each turn or move line runs up to 60 frames until the goal loads
		// Scene_Winner.
		Console.SetIn(new StringReader("hello\nclick backEnd\nclick jump\nclick mainPower\nclick mainScene\nclick PowerOn\nclick mainScene\nclick inserFDL\nhelp\nrun game\nturn\nturn\nmove\nmove\nmove\nmove\nmove\nhelp\nexit\n"));
		Program.Main();
		Assert.Contains("help - stats - clear - dir - run ... - credit\n\nScene: Scene_Game\n", output.ToString());
		// The empty line after the last scene name is the body printed for Scene_main.
		Assert.EndsWith("Scene: Scene_Winner\n\nexit\nScene: Scene_main\n\n", output.ToString());
	}
}
