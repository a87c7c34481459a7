// The Run scene: the endless run after the last boss, the run's scene with SFRunScene streaming
// the Run/<theme>/<i> pieces.
using UnityEngine;

public static partial class Scenes
{
	static void Run()
	{
		GameObject manager = RunManager();
		Build.Obj("CatchThem", manager);
		SFRunScene run = manager.AddComponent<SFRunScene>();
		run.FlySprizeBox = Build.Prefab("Prefabs/Tool/FlySprizeBox");
		run.StartLand = Build.Prefab("Run/Countryside/0");
	}
}
