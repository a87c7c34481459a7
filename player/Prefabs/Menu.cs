// The prefabs of the Menu part.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterMenu()
	{
	}
}
