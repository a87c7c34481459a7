// Stand-in for UnityEngine's immediate-mode GUI and GUIText: buttons answer the presses the host makes; nothing is
// drawn, but the host can read the text fields' texts.
using System.Collections.Generic;

namespace UnityEngine
{
	// OnGUI controls: Button is true once after the host pressed the button with that text.
	public static class GUI
	{
		static readonly List<string> pressed = new List<string>();
		internal static readonly List<string> texts = new List<string>();

		// Host API: the texts the last OnGUI pass drew in text fields.
		public static IEnumerable<string> Texts
		{
			get { return texts; }
		}

		// Host API: the next Button call with this text returns true (once per press).
		public static void Press(string text)
		{
			pressed.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			return pressed.Remove(text);
		}

		// No typing comes from the device, so the text stays as it was; the host can read it.
		public static string TextField(Rect position, string text)
		{
			texts.Add(text);
			return text;
		}

		// Forgets presses not yet taken (for Engine.Reset).
		internal static void Reset()
		{
			pressed.Clear();
			texts.Clear();
		}
	}

	// A 2D element drawn in screen space.
	public class GUIElement : Behaviour
	{
	}

	// A text drawn in screen space.
	public class GUIText : GUIElement
	{
		public string text = "";
	}
}
