// The LuckyDraw scene.
using UnityEngine;

public static partial class Scenes
{
	static void LuckyDraw()
	{
		Build.Camera();
	}
}
