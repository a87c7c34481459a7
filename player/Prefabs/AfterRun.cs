// The prefabs of the AfterRun part: the prize popup's light and button (Score).
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterAfterRun()
	{
		Engine.RegisterPrefab("Score/SprizeLight", () => Build.Obj("SprizeLight"));
		Engine.RegisterPrefab("Score/SprizeButton", () =>
		{
			GameObject go = Build.Obj("SprizeButton");
			go.AddComponent<SprizeNextButton>();
			return go;
		});
	}
}

/// <summary>
/// The prize popup's button: its NGUI click event calls SFSprizePoper.Next, as the scene's
/// event list would.
/// </summary>
public class SprizeNextButton : MonoBehaviour
{
	void OnClick()
	{
		SFSprizePoper.getManager().Next();
	}
}
