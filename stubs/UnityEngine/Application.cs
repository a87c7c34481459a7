// Stand-in for UnityEngine's Application: scene loads at the end of the frame, the platform (Android), frame rate and quit.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get { return System.IO.Directory.GetCurrentDirectory(); } }

		// Set by Quit; the host may end when it sees it.
		public static bool quitRequested { get; private set; }

		// Loads the scene at the end of this frame.
		public static void LoadLevel(string name)
		{
			Engine.QueueLoad(name, null);
		}

		// The same load; the operation is done once the scene is built.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.QueueLoad(name, op);
			return op;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}

		internal static void Reset()
		{
			loadedLevelName = "";
			targetFrameRate = -1;
			runInBackground = false;
			quitRequested = false;
		}
	}
}
