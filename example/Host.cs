// The host's part, which Unity plays on the phone: the program's start. It loads LandingPage, runs
// the frames and takes typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && Execute(line)) {
		}
	}

	/// <summary>A fresh world with empty preferences, at LandingPage.</summary>
	public static void Start() {
		Engine.Reset();
		Scenes.Register();
		Engine.Load("LandingPage");
		Engine.Frame();
	}

	/// <summary>Runs one command; false once the program should end.</summary>
	public static bool Execute(string line) {
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
		case "click":
			GameObject target = Engine.Active().Find(o => o.name == words[1]);
			Button button = target == null ? null : target.GetComponent<Button>();
			if (button == null) {
				Console.WriteLine("No active button " + words[1]);
			} else if (button.interactable) {
				try {
					button.onClick();
				} catch (Exception e) {
					Console.WriteLine(e);
				}
				frame();
			}
			break;
		case "tap":
			float x = number(words[1]), y = number(words[2]);
			Engine.Touch(x, y, TouchPhase.Moved, true);
			frame();
			Engine.Touch(x, y, TouchPhase.Ended, false);
			frame();
			break;
		case "back":
			Engine.KeyUp(KeyCode.Escape);
			frame();
			break;
		case "wait":
			for (int i = (int)Math.Round(number(words[1]) / 0.02); i > 0 && !Engine.quit; i--) {
				frame();
			}
			break;
		case "show":
			show();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("Commands: click NAME, tap X Y, back, wait SECONDS, show, quit");
			break;
		}
		return !Engine.quit;
	}

	static float number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>One frame; when it loads a level, one more, so the new scene has started.</summary>
	static void frame() {
		if (Engine.Frame()) {
			Engine.Frame();
		}
	}

	static void show() {
		Console.WriteLine(Engine.scene);
		foreach (GameObject o in Engine.Active()) {
			string shows = "";
			foreach (Component c in o.GetComponents<Component>()) {
				if (c is Text) shows += " \"" + ((Text)c).text + "\"";
				if (c is GUIText) shows += " \"" + ((GUIText)c).text + "\"";
				if (c is Slider) shows += " slider " + ((Slider)c).value.ToString("0.##", CultureInfo.InvariantCulture);
				if (c is Image) shows += " image " + (((Image)c).sprite == null ? "none" : ((Image)c).sprite.name);
				if (c is Button) shows += ((Button)c).interactable ? " button" : " button (off)";
			}
			Console.WriteLine("  " + o.name + " " + o.transform.position + shows);
		}
	}
}
