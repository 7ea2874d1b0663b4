// The start: does Unity's part for the game. It registers the Home and Game scenes, loads Home and
// plays typed commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the whole session that the tests drive through Run, reading commands from standard input.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Run (Console.In);
	}

	public static void Run (TextReader input)
	{
		SceneManager.Register ("Home", Scenes.Home);
		SceneManager.Register ("Game", Scenes.Game);
		SceneManager.LoadScene ("Home");
		// LoadScene only asks for the load. This first frame carries it out and then plays one
		// frame of Home, so Home's objects exist before the first command is read.
		Engine.Frame ();
		string line;
		while ((line = input.ReadLine ()) != null) {
			// Splits into the command word and the whole rest, so a name with a space, such as
			// "show Main Camera", stays in one piece.
			string[] words = line.Trim ().Split (' ', 2);
			string name = words.Length > 1 ? words [1] : "";
			// Parsed for every line, whatever the command. Only wait and hold use it.
			// InvariantCulture makes "0.45" read the same on any locale.
			bool timed = float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
			if (words [0] == "wait" && timed) {
				Frames (seconds, false);
			} else if (words [0] == "hold" && timed) {
				Frames (seconds, true);
				// A hold ends with one extra frame in which only mouseUp is set, since Frames has
				// already cleared mouseHeld.
				Input.mouseUp = true;
				Engine.Frame ();
				Input.mouseUp = false;
			} else if (words [0] == "key" && name != "") {
				// Only one frame sees the key. GetKeyDown compares the KeyCode's name with this
				// string, so "key A" matches KeyCode.A.
				Input.keyDown = name;
				Engine.Frame ();
				Input.keyDown = null;
			} else if (words [0] == "click" && name != "") {
				Click (name);
			} else if (words [0] == "show" && name != "") {
				Show (name);
			} else {
				Console.WriteLine ("usage: wait S | hold S | key A | click NAME | show NAME (S in seconds)");
			}
		}
	}

	static void Frames (float seconds, bool held)
	{
		Input.mouseHeld = held;
		// One frame is 1/60 s, so "hold 0.45" gives 27 frames. A count that rounds to 0 plays no
		// frame.
		for (int i = 0; i < Math.Round (seconds * 60); i++) {
			Engine.Frame ();
		}
		Input.mouseHeld = false;
	}

	static void Click (string name)
	{
		// Only active buttons are searched. The Home buttons on LevelCompleteUI and GameOverUI
		// share a name, so the first active one found is clicked.
		Button button = Object.FindObjectsOfType<Button> (false).FirstOrDefault (b => b.name == name);
		if (button == null) {
			Console.WriteLine (name + ": no such button");
			return;
		}
		// Set before the listeners run, so any listener that reads EventSystem.current sees this
		// button.
		EventSystem.current.currentSelectedGameObject = button.gameObject;
		button.onClick.Invoke ();
		// Lets a load or destroy asked for by the click take place before the next command.
		Engine.Frame ();
	}

	static void Show (string name)
	{
		// Inactive objects are included. Sorting on !activeInHierarchy puts active ones first,
		// because false sorts before true, so among objects that share a name an active one is
		// shown.
		GameObject shown = Object.FindObjectsOfType<Transform> (true).Select (t => t.gameObject).Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
		if (shown == null) {
			Console.WriteLine (name + ": not found");
			return;
		}
		Vector3 p = shown.transform.position;
		string line = string.Format (CultureInfo.InvariantCulture, "{0}: {1}, position ({2:0.##}, {3:0.##}, {4:0.##}), yaw {5:0.#}", name, shown.activeInHierarchy ? "active" : "inactive", p.x, p.y, p.z, shown.transform.localEulerAngles.y);
		Text text = shown.GetComponent<Text> ();
		Image image = shown.GetComponent<Image> ();
		if (text != null) {
			line += ", text " + text.text;
		}
		if (image != null) {
			line += string.Format (CultureInfo.InvariantCulture, ", fill {0:0.##}", image.fillAmount);
		}
		Console.WriteLine (line);
	}
}
