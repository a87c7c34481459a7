// The prefab registrations: each path the scripts load that carries a game script is built here,
// with the components and inspector values the scripts expect on it.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
		Engine.RegisterPrefab("EventManager", () => Build.Obj("EventManager"));
		Engine.RegisterPrefab("CallBack", () =>
		{
			GameObject go = Build.Obj("CallBack");
			go.AddComponent<IabCallBack>();
			return go;
		});
		// The notices fade out through SFDisperse, which reads their SpriteRenderer.
		Engine.RegisterPrefabFamily("Tip/", path =>
		{
			GameObject go = Build.Obj(path.Substring(path.LastIndexOf('/') + 1));
			go.AddComponent<SpriteRenderer>();
			return go;
		});
		RegisterMenu();
		RegisterRun();
		RegisterAfterRun();
	}
}
