// The prefabs of the Menu's social part: the thanks tip, faded out by its sprite.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterSocial()
	{
		Engine.RegisterPrefab("Tip/Thanks", () =>
		{
			GameObject go = Build.Obj("Thanks");
			go.AddComponent<SpriteRenderer>();
			return go;
		});
	}
}
