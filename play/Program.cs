// The start: plays the engine's part over the engine stand-in. Loads scene 0, then reads commands from
// standard input, one a line, runs frames and prints what the game logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Screen.width = 1024;
		Screen.height = 600;
		Scenes.Register();
		PlayerLoop.LoadLevel(0);
		string line;
		// Input ends at end of file, on a quit line, or once PlayerLoop.quit is set, for example
		// during a frame run by an earlier command.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces and tabs count as one separator, so a blank or whitespace-only line
			// gives no words and is skipped.
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			// A missing argument or a number that does not parse only prints "? " and the line,
			// and the loop goes on with the next command.
			try { Run(words); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
		}
	}

	/// <summary>
	/// Invariant culture keeps the dot as the decimal separator whatever the machine's locale, so
	/// "0.5" always parses.
	/// </summary>
	static int Int(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }
	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Run(string[] w)
	{
		// Имя объекта — остаток строки: в именах бывают пробелы («0Main Camera»).
		string name = string.Join(" ", w.Skip(1));
		switch (w[0])
		{
			case "frames": PlayerLoop.Frames(Int(w[1])); break;
			case "key": Hold(Input.keys, w[1], Int(w[2])); break;
			case "button": Hold(Input.buttons, w[1], Int(w[2])); break;
			case "axis":
				// The axis name is every word between the command and the last two, which are the
				// value and the frame count: "axis Mouse X 0.5 10" sets "Mouse X" to 0.5 for 10
				// frames.
				string axis = string.Join(" ", w, 1, w.Length - 3);
				Input.axes[axis] = Float(w[w.Length - 2]);
				PlayerLoop.Frames(Int(w[w.Length - 1]));
				// Removing the entry afterwards leaves the axis unset once the frames have run.
				Input.axes.Remove(axis);
				break;
			case "touch": Touch(new Vector2(Float(w[1]), Float(w[2])), Int(w[3])); break;
			case "tilt": Input.acceleration = new Vector3(Float(w[1]), Float(w[2]), Float(w[3])); break;
			case "click":
				GameObject clicked = GameObject.Find(name);
				// Find returns only active objects, so a hidden object cannot be clicked; a
				// receiver without OnMouseUp is not an error.
				if (clicked) clicked.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				else Console.WriteLine("no active object " + name);
				break;
			case "tap":
				GameObject tapped = GameObject.Find(name);
				if (tapped && tapped.guiTexture)
				{
					Rect r = tapped.guiTexture.GetScreenRect();
					// Touches the centre of the button's screen rect with frames 1, which Touch
					// turns into one Began frame and one Ended frame.
					Touch(new Vector2(r.x + r.width / 2, r.y + r.height / 2), 1);
				}
				else Console.WriteLine("no active button " + name);
				break;
			case "show": Show(name); break;
			case "prefs":
				foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
				break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	// Клавиша или кнопка, как палец: N кадров нажата, затем кадр отпускания.
	static void Hold(HashSet<string> held, string name, int frames)
	{
		held.Add(name);
		PlayerLoop.Frames(frames);
		held.Remove(name);
		PlayerLoop.Frames(1);
	}

	// Палец в точке: кадр Began, затем Stationary, затем кадр Ended.
	static void Touch(Vector2 position, int frames)
	{
		// This runs frames + 1 frames in all: with 3 the phases are Began, Stationary, Stationary,
		// Ended; with 1 they are Began then Ended. The loop stops early if a frame sets quit.
		for (int i = 0; i < frames + 1 && !PlayerLoop.quit; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i < frames ? TouchPhase.Stationary : TouchPhase.Ended;
			Input.touches = new[] { new Touch { position = position, phase = phase, tapCount = 1 } };
			PlayerLoop.Frame();
		}
		// Clearing the array afterwards means later frames see no finger.
		Input.touches = new Touch[0];
	}

	static void Show(string name)
	{
		// Falls back to the full object list, so show also reports inactive objects, which Find
		// skips.
		GameObject go = GameObject.Find(name) ?? PlayerLoop.objects.FirstOrDefault(o => o.name == name);
		if (!go) { Console.WriteLine("no object " + name); return; }
		string text = name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", euler " + go.transform.eulerAngles;
		if (go.guiText) text += ", text \"" + go.guiText.text + "\"";
		// Any GUIElement component is used first, else the camera; with neither, the enabled part
		// is left out.
		Behaviour part = (Behaviour)go.GetComponent(typeof(GUIElement)) ?? go.camera;
		if (part) text += ", enabled " + part.enabled;
		Console.WriteLine(text);
	}
}
