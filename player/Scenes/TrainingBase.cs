// The TrainingBase scene.
using UnityEngine;

public static partial class Scenes
{
	static void TrainingBase()
	{
		Build.Camera();
	}
}
