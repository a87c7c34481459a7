// Stand-in for UnityEngine's Input: the one touch (also seen as mouse button 0) and the keys the device sets for each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public int tapCount { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324,
	}

	// The device sets the state for the next frame; Input.BeginFrame makes it the frame's state.
	public static class Input
	{
		enum Pending { None, Set, Clear }

		static Pending pending;
		static Touch pendingTouch;
		static bool hasTouch;
		static Touch touch;
		static Vector2 lastPosition;
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		// The one touch from the next frame on; Began turns Stationary after its frame, Ended clears after its frame.
		public static void SetTouch(Vector2 screenPos, TouchPhase phase)
		{
			pending = Pending.Set;
			// The touch's deltaTime is fixed at one sixtieth of a second and its tapCount at 1
			// here, unlike Unity, where both come from the device.
			pendingTouch = new Touch { position = screenPos, phase = phase, tapCount = 1, deltaTime = 1f / 60f };
		}

		public static void ClearTouch()
		{
			pending = Pending.Clear;
		}

		// GetKeyDown (and GetKey) true for the next frame; GetKeyUp the frame after.
		public static void PressKey(KeyCode key)
		{
			pendingKeys.Add(key);
		}

		internal static void BeginFrame()
		{
			keysUp = keysDown;
			keysDown = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
			if (pending == Pending.Set)
			{
				Touch t = pendingTouch;
				t.deltaPosition = hasTouch ? new Vector2(t.position.x - touch.position.x, t.position.y - touch.position.y) : new Vector2(0f, 0f);
				touch = t;
				hasTouch = true;
				lastPosition = t.position;
			}
			else if (pending == Pending.Clear)
			{
				hasTouch = false;
			}
			else if (hasTouch)
			{
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					hasTouch = false;
				}
				else
				{
					touch.phase = TouchPhase.Stationary;
					touch.deltaPosition = new Vector2(0f, 0f);
				}
			}
			pending = Pending.None;
		}

		internal static void Reset()
		{
			pending = Pending.None;
			hasTouch = false;
			lastPosition = new Vector2(0f, 0f);
			pendingKeys = new HashSet<KeyCode>();
			keysDown = new HashSet<KeyCode>();
			keysUp = new HashSet<KeyCode>();
		}

		public static int touchCount { get { return hasTouch ? 1 : 0; } }
		public static Touch[] touches { get { return hasTouch ? new Touch[] { touch } : new Touch[0]; } }

		public static Touch GetTouch(int index)
		{
			if (!hasTouch || index != 0)
			{
				throw new ArgumentException("Index out of bounds.");
			}
			return touch;
		}

		public static Vector3 mousePosition { get { return new Vector3(lastPosition.x, lastPosition.y, 0f); } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && hasTouch && touch.phase == TouchPhase.Began;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && hasTouch && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && hasTouch && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled);
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// GetKey is true only in the frame where GetKeyDown is true, unlike Unity, where it stays
		/// true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || GetMouseButtonDown(0); } }
		public static bool anyKey { get { return keysDown.Count > 0 || GetMouseButton(0); } }
	}
}
