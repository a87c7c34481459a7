// The Run scene: the endless run after the last boss, the run's scene with SFRunScene streaming
// the Run/<theme>/<i> pieces.
using UnityEngine;

public static partial class Scenes
{
	static void Run()
	{
		GameObject manager = RunManager();
		Build.Obj("CatchThem", manager);
		// As the Scene starts: the intro boss runs ahead and shows the stop button as he leaves; the
		// opening's closing event starts the game (the tip and the first theme's load).
		Object.Instantiate(Build.Prefab("Prefabs/Tool/DZGameStart"), new Vector3(0.8f, 1, 0), Quaternion.identity);
		Build.Obj("Opening", manager).AddComponent<ClipEvent>().message = "GameStart";
		SFRunScene run = manager.AddComponent<SFRunScene>();
		run.FlySprizeBox = Build.Prefab("Prefabs/Tool/FlySprizeBox");
		run.StartLand = Build.Prefab("Run/Countryside/0");
	}
}
