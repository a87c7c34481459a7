// The prefabs of the Run part.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterRun()
	{
	}
}
