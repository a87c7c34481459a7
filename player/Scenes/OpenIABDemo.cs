// The OpenIABDemo scene.
using UnityEngine;

public static partial class Scenes
{
	static void OpenIABDemo()
	{
		Build.Camera();
	}
}
