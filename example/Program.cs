// The start: builds the game's scenes and plays the host's part, reading one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		string server = "http://127.0.0.1:8080", scene = "intro";
		// Arguments are read as flag-value pairs. An unknown flag skips its value with it, and an
		// odd last word is ignored, so "--seed" alone leaves the seed as it is.
		for (int i = 0; i + 1 < args.Length; i += 2)
			switch (args [i]) {
			case "--server": server = args [i + 1]; break;
			// The name must match a RuntimePlatform member exactly; any other name throws and ends
			// the program before a scene is built.
			case "--platform": Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), args [i + 1]); break;
			case "--seed": UnityEngine.Random.seed = int.Parse (args [i + 1]); break;
			case "--scene": scene = args [i + 1]; break;
			}
		// Scenes are registered before the first Load, because loading runs the build stored at
		// that scene's place in this list.
		Scenes.Add (server);
		Engine.Load (scene);
		string line;
		// Stops on the quit command, which Engine.Run also checks, or at the end of input.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line);
		return 0;
	}

	// click NAME | click X Y | type TEXT | key KEYCODE | drag NAME DX DY | scroll NAME AMOUNT |
	// touch X Y | pinch DISTANCE | wait SECONDS | load SCENE | show | quit
	public static void Command (string line)
	{
		string[] words = line.Trim ().Split (' ');
		// This is the text after the command word, with its inner spaces kept: "type hello world"
		// gives "hello world". A blank line gives an empty command word and an empty rest.
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		float x, y;
		GameObject target;
		switch (words [0]) {
		case "click":
			// Exactly two numbers make a screen point, so "click 120 40" clicks there. Anything
			// else, such as a name with one space in it, is looked up as an object.
			if (words.Length == 3 && Number (words [1], out x) && Number (words [2], out y))
				Engine.Click (x, y);
			else if ((target = Named (rest)) != null && !Engine.Click (target))
				Console.Error.WriteLine ("not clickable: " + rest);
			break;
		case "type": Engine.Type (rest); break;
		case "key": Engine.Key ((KeyCode)Enum.Parse (typeof (KeyCode), rest, true)); break;
		case "drag":
			// The name is everything between the command and its last two numbers: "drag 3DView 40
			// 0" names "3DView".
			if ((target = Named (Words (words, 2))) != null)
				Engine.Drag (target, Value (words [words.Length - 2]), Value (words [words.Length - 1]));
			break;
		case "scroll":
			if ((target = Named (Words (words, 1))) != null)
				Engine.Scroll (target, Value (words [words.Length - 1]));
			break;
		// With fewer than two numbers this throws instead of reporting the error.
		case "touch": Engine.Touch (Value (words [1]), Value (words [2])); break;
		case "pinch": Engine.Pinch (Value (rest)); break;
		case "wait": Engine.Run (Value (rest)); break;
		case "load": Engine.Load (rest); break;
		case "show": Console.Write (Engine.Describe ()); break;
		case "quit": Engine.quit = true; break;
		case "": break;
		default: Console.Error.WriteLine ("unknown command: " + line); break;
		}
	}

	// An active object by name; PARENT/CHILD for one of several of that name.
	static GameObject Named (string name)
	{
		string[] path = name.Split ('/');
		GameObject go = GameObject.Find (path [0]);
		for (int i = 1; i < path.Length && go != null; i++)
			go = go.transform.Find (path [i]) == null ? null : go.transform.Find (path [i]).gameObject;
		if (go == null)
			Console.Error.WriteLine ("no object: " + name);
		return go;
	}

	static string Words (string[] words, int leaveOut)
	{
		// Joins the words after the command and leaves out the last leaveOut of them: for {scroll,
		// A, B, 5} and 1 it gives "A B".
		return string.Join (" ", words, 1, words.Length - 1 - leaveOut);
	}

	static bool Number (string s, out float f)
	{
		// Uses the invariant culture, so "0.5" reads the same whatever the machine's locale is.
		// Value throws on any text that Number would refuse.
		return float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	static float Value (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}
}
