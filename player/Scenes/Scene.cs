// The Scene scene.
using UnityEngine;

public static partial class Scenes
{
	static void Scene()
	{
		Build.Camera();
	}
}
