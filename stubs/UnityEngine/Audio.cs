// Stand-in for UnityEngine's audio: AudioSource keeps its clip and play state, AudioClip is a named asset; no sound is made.
namespace UnityEngine
{
	// A sound asset; length in seconds (0 for the placeholders here).
	public class AudioClip : Object
	{
		public float length;
	}

	// Plays a clip: isPlaying is true from Play until Stop.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		// Unity plays the clip from a new object at the point, gone when the clip ends; no sound here.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}
}
