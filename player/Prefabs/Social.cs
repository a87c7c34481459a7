// The prefabs of the Menu's social part: the thanks and purchase tips, faded out by their sprite.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterSocial()
	{
		foreach (string tip in new[] { "Thanks", "PurchaseSucess" })
		{
			string name = tip;
			Engine.RegisterPrefab("Tip/" + tip, () =>
			{
				GameObject go = Build.Obj(name);
				go.AddComponent<SpriteRenderer>();
				return go;
			});
		}
	}
}
