// The prefabs of the AfterRun part: the prize popup's light and button (Score), and what the
// training base loads.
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
		// Fallbacks until the Run part's hero and shot land: any hero path, any shot path.
		Engine.RegisterPrefabFamily("Prefabs/Charactor/", path =>
		{
			GameObject go = Build.Obj("Hero");
			go.tag = "Player";
			Build.Box(go, 0.8f, 1.2f);
			go.AddComponent<Rigidbody2D>();
			go.AddComponent<Animator>();
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<AudioSource>();
			go.AddComponent<SFVoiceBase>();
			SFCharactor hero = go.AddComponent<SFCharactor>();
			hero.ArmmoName = "XY";
			// A shot fells a soldier (10 health).
			hero.ATK = 10;
			Build.Obj("groundCheck", go, 0, -0.7f);
			Build.Obj("attackPos", go, 0.5f, 0);
			Build.Obj("Face", go).AddComponent<SpriteRenderer>().gameObject.AddComponent<SFFaceController>();
			return go;
		});
		Engine.RegisterPrefabFamily("Prefabs/Armmo/", path =>
		{
			GameObject go = Build.Obj("Armmo");
			Build.Box(go, 0.4f, 0.4f, true);
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			go.AddComponent<Armmo>().ArmmoStyle = Armmo.Style.Straight;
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
