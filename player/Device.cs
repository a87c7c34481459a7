// The device: turns the player's commands into taps, keys and frames, and prints what it is asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Every gesture below ends with Input.ClearTouch and one more Engine.Step, so the next command
/// starts with no touch on the screen.
/// </summary>
public static class Device
{
	/// <summary>
	/// Plays one command line; false on quit.
	/// </summary>
	public static bool Command(string line, TextWriter output)
	{
		// Words are split on spaces with empty ones dropped, so "  tap   Start " gives tap and
		// Start; a blank line or one whose first word starts with # is skipped and still returns
		// true.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
		{
			return true;
		}
		// The argument keeps its inner spaces, so "tap Play Button" looks for an object named
		// "Play Button".
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0])
		{
			case "tap":
				Tap(rest);
				break;
			case "hold":
				// The last word is the seconds and everything before it is the target: "hold 3 4
				// 2.5" holds the point (3, 4) for 2.5 seconds; with no space, cut is -1 and
				// Substring throws, which Program prints as an error.
				int cut = rest.LastIndexOf(' ');
				Hold(rest.Substring(0, cut), Number(rest.Substring(cut + 1)));
				break;
			case "swipe":
				int dy = rest.LastIndexOf(' ');
				// dx and dy are the last two words: "swipe Ball 50 -20" gives target Ball, dx 50,
				// dy -20.
				int dx = rest.LastIndexOf(' ', dy - 1);
				Swipe(rest.Substring(0, dx), Number(rest.Substring(dx + 1, dy - dx - 1)), Number(rest.Substring(dy + 1)));
				break;
			case "key":
				// Key names match KeyCode ignoring case, so "key escape" presses KeyCode.Escape,
				// followed by one frame.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				Engine.Step();
				break;
			case "gui":
				GUI.Press(rest);
				Engine.Step();
				break;
			case "wait":
				Engine.Run(Number(rest));
				break;
			case "load":
				Engine.LoadScene(rest);
				Engine.Step();
				break;
			case "show":
				Show(rest, output);
				break;
			case "scene":
				output.WriteLine("scene " + Application.loadedLevelName);
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.All)
				{
					output.WriteLine(p.Key + " = " + p.Value);
				}
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("error: unknown command " + w[0]);
				break;
		}
		// Flushed after each command, so a reader of the output sees each answer before the next
		// line is read.
		output.Flush();
		return true;
	}

	static float Number(string s)
	{
		// Invariant culture, so "2.5" parses the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A screen point "X Y", or the screen point of a named object's position, seen through the main camera.
	/// </summary>
	static Vector2 Point(string target, out GameObject go)
	{
		// go stays null for plain coordinates, so Tap and Hold send no OnPress or OnClick then.
		go = null;
		string[] xy = target.Split(' ');
		float x, y;
		// Only exactly two numeric words count as a point; "Button 2" falls through to a lookup by
		// name.
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			return new Vector2(x, y);
		}
		go = Engine.Find(target);
		if (go == null)
		{
			throw new ArgumentException("no object " + target);
		}
		Vector3 world = go.transform.position;
		Camera cam = Camera.main;
		// Without a main camera the screen centre is used, by integer division: 800 by 600 gives
		// (400, 300).
		return cam != null ? (Vector2)cam.WorldToScreenPoint(world) : new Vector2(Screen.width / 2, Screen.height / 2);
	}

	/// <summary>
	/// Touch down and up; a named object also gets OnPress(true), OnPress(false) and OnClick as
	/// NGUI's camera sends them.
	/// </summary>
	public static void Tap(string target)
	{
		GameObject go;
		Vector2 p = Point(target, out go);
		Input.SetTouch(p, TouchPhase.Began);
		if (go != null)
		{
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}
		// A tap takes three frames: touch began, touch ended with the click, then no touch.
		Engine.Step();
		Input.SetTouch(p, TouchPhase.Ended);
		if (go != null)
		{
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		Engine.Step();
		Input.ClearTouch();
		Engine.Step();
	}

	public static void Hold(string target, float seconds)
	{
		GameObject go;
		Vector2 p = Point(target, out go);
		Input.SetTouch(p, TouchPhase.Began);
		if (go != null)
		{
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}
		Engine.Step();
		// Stationary for the whole wait, so scripts reading the touch see a finger held still.
		Input.SetTouch(p, TouchPhase.Stationary);
		Engine.Run(seconds);
		Input.SetTouch(p, TouchPhase.Ended);
		if (go != null)
		{
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		}
		Engine.Step();
		Input.ClearTouch();
		Engine.Step();
	}

	/// <summary>
	/// A touch down at the point, moved by (dx, dy) screen pixels over ten frames, then up.
	/// </summary>
	public static void Swipe(string target, float dx, float dy)
	{
		GameObject go;
		Vector2 p = Point(target, out go);
		Input.SetTouch(p, TouchPhase.Began);
		Engine.Step();
		for (int i = 1; i <= 10; i++)
		{
			// Each frame moves a tenth of the way: with dx 50, frame 3 is at p plus (15, 0), and
			// frame 10 reaches the point where the touch ends.
			Input.SetTouch(p + new Vector2(dx, dy) * (i / 10f), TouchPhase.Moved);
			Engine.Step();
		}
		Input.SetTouch(p + new Vector2(dx, dy), TouchPhase.Ended);
		Engine.Step();
		Input.ClearTouch();
		Engine.Step();
	}

	/// <summary>
	/// Prints the tree below an object (or every root of the scene): name, active, components,
	/// label text, sprite, texture and position.
	/// </summary>
	static void Show(string target, TextWriter output)
	{
		if (target.Length > 0)
		{
			GameObject go = Engine.Find(target);
			if (go == null)
			{
				output.WriteLine("error: no object " + target);
				return;
			}
			Show(go.transform, 0, output);
			return;
		}
		foreach (GameObject go in new List<GameObject>(Engine.AllObjects))
		{
			// Only roots are printed here; their children follow through the recursion.
			if (go.transform.parent == null)
			{
				Show(go.transform, 0, output);
			}
		}
		// GUI texts are listed only for the whole-scene view.
		foreach (string text in GUI.Texts)
		{
			output.WriteLine("gui text \"" + text + "\"");
		}
	}

	static void Show(Transform t, int depth, TextWriter output)
	{
		GameObject go = t.gameObject;
		// Two spaces of indent per level, then the name, with " (hidden)" when the object itself
		// is inactive.
		string line = new string(' ', depth * 2) + go.name + (go.activeSelf ? "" : " (hidden)") + " [";
		foreach (Component c in go.GetComponents<Component>())
		{
			if (!(c is Transform))
			{
				line += c.GetType().Name + " ";
			}
		}
		// Dropping the trailing space closes the list; an object with only a Transform prints
		// "[]".
		line = line.TrimEnd() + "]";
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
		{
			line += " text=\"" + label.text + "\"";
		}
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
		{
			line += " sprite=" + sprite.spriteName;
		}
		UITexture tex = go.GetComponent<UITexture>();
		if (tex != null && tex.mainTexture != null)
		{
			line += " texture=" + tex.mainTexture.name;
		}
		Vector3 p = t.position;
		// World position to two decimals: (1.234, -2) prints "pos=(1.23, -2)".
		line += string.Format(CultureInfo.InvariantCulture, " pos=({0:0.##}, {1:0.##})", p.x, p.y);
		// Scale is printed only when x is not 1, so a closed container shows "scale=0".
		if (t.localScale.x != 1)
		{
			line += string.Format(CultureInfo.InvariantCulture, " scale={0:0.##}", t.localScale.x);
		}
		output.WriteLine(line);
		foreach (Transform child in t)
		{
			Show(child, depth + 1, output);
		}
	}
}
