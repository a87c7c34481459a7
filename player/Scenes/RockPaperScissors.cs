// The RockPaperScissors scene.
using UnityEngine;

public static partial class Scenes
{
	static void RockPaperScissors()
	{
		Build.Camera();
	}
}
