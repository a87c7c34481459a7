// The Run scene.
using UnityEngine;

public static partial class Scenes
{
	static void Run()
	{
		Build.Camera();
	}
}
