// The prefabs of the AfterRun part.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterAfterRun()
	{
	}
}
