// Stand-in for UnityEngine's Animator: remembers the state last played; no animation is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	// Keeps the current state's name; a state the host gave a clip length moves on to its next state when that time is up.
	public class Animator : Behaviour
	{
		public float speed = 1f;

		string state = "";
		float stateStart;
		Dictionary<string, Clip> clips = new Dictionary<string, Clip>();

		struct Clip
		{
			public float length;
			public string next;
		}

		public void Play(string stateName, int layer = -1)
		{
			state = stateName ?? "";
			stateStart = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Advance();
			return new AnimatorStateInfo(state);
		}

		// Host API (what the controller's transitions would do): after playing `state` for `seconds`
		// of game time (at speed 1), the animator is in `nextState`.
		public void SetClip(string stateName, float seconds, string nextState)
		{
			clips[stateName] = new Clip { length = seconds, next = nextState ?? "" };
		}

		// Follows the clip lengths from the last Play up to now (a chain ends at a state with no length).
		void Advance()
		{
			Clip c;
			int guard = 0;
			while (clips.TryGetValue(state, out c) && c.length > 0f && speed > 0f && guard++ < 100)
			{
				float end = stateStart + c.length / speed;
				if (Time.time < end)
				{
					return;
				}
				state = c.next;
				stateStart = end;
			}
		}
	}

	// The state an Animator layer is in.
	public struct AnimatorStateInfo
	{
		readonly string name;

		internal AnimatorStateInfo(string name)
		{
			this.name = name;
		}

		// True for the state's name, or "Base Layer.<name>".
		public bool IsName(string stateName)
		{
			return !string.IsNullOrEmpty(name) && (stateName == name || stateName == "Base Layer." + name);
		}
	}
}
