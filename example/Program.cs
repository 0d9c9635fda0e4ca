// The host that does Unity's part for BOS: it loads the scenes, calls the scripts and hands them typed lines and clicks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
	/// <summary>
	/// Every object of the loaded scene plus any object kept through earlier loads. Frame sends
	/// Update to them in list order.
	/// </summary>
	static List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// The name of the last loaded scene. Type sends endInput only in Scene_main and endGameInput
	/// everywhere else.
	/// </summary>
	static string scene;
	/// <summary>
	/// Build sets this and the fields below it, and LoadLevels clears them to null. A null field
	/// means the current scene has no such object, and Main and Click check for that.
	/// </summary>
	static buttons_script buttons;
	static powerBtn_script powerBtn;
	static GameObject field;
	static GameObject typed;
	static GameObject body;
	static GameObject player;

	public static void Main ()
	{
		// A fixed step, so the 60 frames run after each line move the game one simulated second.
		Time.deltaTime = 1f / 60;
		// LoadLevel only records the name. LoadLevels then builds the scene.
		Application.LoadLevel("Scene_loading");
		LoadLevels();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// "click " is 6 characters, so the rest is the method name. Other lines are typed only
			// while the field is shown; in Scene_main it stays hidden until the power button shows
			// it.
			if (line.StartsWith("click "))
				Click(line.Substring(6));
			else if (field != null && field.active)
				Type(line);
			// Frames run only in the game scene. They stop as soon as a script asks for a level,
			// so the new scene is built before any further frame.
			for (int frame = 0; frame < 60 && player != null && Application.loadedLevelName == null; frame++)
				Frame();
			LoadLevels();
			if (body != null && body.active)
				Console.WriteLine(body.GetComponent<Text>().text);
		}
	}

	// a Button's On Click
	static void Click (string name)
	{
		// Only public instance methods declared on buttons_script itself can be clicked. An
		// unknown name such as "jump" finds nothing, and the click is ignored.
		MethodInfo method = typeof(buttons_script).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (buttons == null || method == null)
			return;
		// PowerOn is ignored when the scene has no power button or the button is not interactable.
		if (name == "PowerOn" && (powerBtn == null || !powerBtn.GetComponent<Button>().interactable))
			return;
		method.Invoke(buttons, null);
	}

	// the input field's On End Edit
	static void Type (string line)
	{
		field.GetComponent<InputField>().text += line;
		typed.GetComponent<Text>().text = field.GetComponent<InputField>().text;
		// The field's script reads the typed Text and the field, then answers into the body.
		field.SendMessage(scene == "Scene_main" ? "endInput" : "endGameInput");
	}

	// one frame of the game scene, with the 2D physics' part
	static void Frame ()
	{
		// All objects move first; only the end-of-frame position is checked. The border test comes
		// first, so it wins where both would hold. Example: (-3.5, 2.6) lies 0.64 from (-3, 3),
		// which is inside the goal.
		foreach (GameObject o in objects)
			o.SendMessage("Update");
		Vector3 position = player.transform.position;
		if (Math.Abs(position.x) >= 5 || Math.Abs(position.y) >= 5)
			Touch("border");
		else if (Math.Sqrt((position.x + 3) * (position.x + 3) + (position.y - 3) * (position.y - 3)) < 1)
			Touch("goal");
	}

	static void Touch (string tag)
	{
		// A fresh tagged object for each touch. It is not added to objects, so it gets no messages
		// of its own.
		GameObject other = new GameObject(tag);
		other.tag = tag;
		player.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
	}

	static void LoadLevels ()
	{
		// This is a loop because a new scene's Awake or Start may ask for another level. BGmusic
		// does this in Scene_loading, and the level it asks for is built right away.
		while (Application.loadedLevelName != null)
		{
			scene = Application.loadedLevelName;
			Application.loadedLevelName = null;
			objects.RemoveAll(o => !UnityEngine.Object.keptOnLoad.Contains(o));
			buttons = null;
			powerBtn = null;
			field = null;
			body = null;
			player = null;
			Console.WriteLine("Scene: " + scene);
			// Only the new objects get Awake and Start, so kept objects are not woken twice. Every
			// new object gets Awake before any of them gets Start.
			int first = objects.Count;
			Build();
			for (int i = first; i < objects.Count; i++)
				objects[i].SendMessage("Awake");
			for (int i = first; i < objects.Count; i++)
				objects[i].SendMessage("Start");
		}
	}

	static void Build ()
	{
		if (scene == "Scene_loading")
		{
			GameObject music = Add("BGmusic");
			music.AddComponent<AudioSource>();
			music.AddComponent<BGmusic>();
		}
		if (scene == "Scene_main" || scene == "Scene_BackEnd")
		{
			GameObject computer = Add("Computer");
			computer.AddComponent<AudioSource>();
			buttons = computer.AddComponent<buttons_script>();
			buttons.buttonSound = new AudioClip();
			buttons.computerStartUp = new AudioClip();
		}
		if (scene == "Scene_main")
		{
			GameObject power = Add("Btn_Power");
			power.AddComponent<Button>();
			powerBtn = power.AddComponent<powerBtn_script>();
			// AddField sets body, typed and field, so it must run before the lines that read them.
			enterCMD terminal = AddField<enterCMD>();
			powerBtn.Txt_Header = Add("Txt_Header");
			powerBtn.Txt_Body = body;
			powerBtn.img_powerLED = Add("img_powerLED");
			powerBtn.Btn_Power_on = Add("Btn_Power_on");
			powerBtn.InputField = field;
			// The terminal starts hidden. The power button's Start shows it when the power is on.
			foreach (GameObject hidden in new GameObject[] { powerBtn.Txt_Header, body, powerBtn.img_powerLED, powerBtn.Btn_Power_on, field })
				hidden.active = false;
			terminal.bodyText = body;
			terminal.newCMD = typed;
			terminal.inputField = field.GetComponent<InputField>();
			terminal.beep = new AudioClip();
			terminal.fuzzyBeep = new AudioClip();
		}
		if (scene == "Scene_Game")
		{
			player = Add("player");
			player.AddComponent<player_script>();
			enterGameCMD game = AddField<enterGameCMD>();
			game.gameBodyText = body;
			game.newGameCMD = typed;
			game.gameInputField = field.GetComponent<InputField>();
			game.beep = new AudioClip();
			game.fuzzyBeep = new AudioClip();
		}
		if (scene == "Scene_Winner")
		{
			enterWinningCMD winner = AddField<enterWinningCMD>();
			winner.gameBodyText = body;
			winner.newGameCMD = typed;
			winner.gameInputField = field.GetComponent<InputField>();
			winner.beep = new AudioClip();
			winner.fuzzyBeep = new AudioClip();
		}
	}

	/// <summary>
	/// Registering the object here is what makes it receive Awake, Start and Update.
	/// </summary>
	static GameObject Add (string name)
	{
		GameObject o = new GameObject(name);
		objects.Add(o);
		return o;
	}

	// the scene's input field with its script, the Text child that is typed into, and the body text
	static T AddField<T> () where T : MonoBehaviour, new()
	{
		body = Add("Txt_Body");
		body.AddComponent<Text>();
		typed = Add("Text");
		typed.AddComponent<Text>();
		field = Add("InputField");
		field.AddComponent<InputField>();
		field.AddComponent<AudioSource>();
		return field.AddComponent<T>();
	}
}
