// The Score scene.
using UnityEngine;

public static partial class Scenes
{
	static void Score()
	{
		Build.Camera();
	}
}
