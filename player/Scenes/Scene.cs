// The Scene scene: the run. The main camera carries the game manager (which streams the road and
// moves with the view), the texts the manager shows, the HUD and the touch controller.
using UnityEngine;

public static partial class Scenes
{
	static void Scene()
	{
		RunManager().AddComponent<SFTestSceneMaker>().FlySprizeBox = Build.Prefab("Prefabs/Tool/FlySprizeBox");
	}

	/// <summary>
	/// The camera with what the run keeps on it, and the game manager (still to get its maker).
	/// </summary>
	static GameObject RunManager()
	{
		GameObject cam = Build.Camera();
		cam.AddComponent<SFCamera>();
		RunHud(cam);
		GameObject manager = Build.Obj("GameManager", cam, 0, 0);
		manager.transform.position = Vector3.zero;
		manager.AddComponent<SFGameManager>();
		GameObject life = Build.Obj("Life", manager, -6, 4);
		life.AddComponent<SFLife>();
		for (int i = 0; i < 3; i++)
		{
			Build.Obj("Heart" + i, life, i * 0.6f, 0);
		}
		Build.Obj("Effects").AddComponent<SFEffectCreator>();
		Build.Obj("Loader").AddComponent<SFLoader>();
		return manager;
	}

	/// <summary>
	/// What the run keeps on the camera: the texts and darks the manager shows, the captive of the
	/// intro, the bars, the stop panel, the revive menu and the touch buttons (triggers, so the
	/// hero passes through them).
	/// </summary>
	static void RunHud(GameObject cam)
	{
		foreach (string n in new[] { "Boss", "ShowTime", "Dark", "SpaceTimeDark", "MvHelp" })
		{
			GameObject go = Build.Obj(n, cam, 0, 0);
			go.AddComponent<SpriteRenderer>();
			go.SetActive(false);
		}
		cam.transform.FindChild("MvHelp").gameObject.AddComponent<SFMvHelp>();
		cam.transform.FindChild("MvHelp").gameObject.AddComponent<AudioSource>();
		Bar("EnergyBar", cam, 0).AddComponent<SFEnergyBar>();
		Bar("BossLifeBar", cam, 0).AddComponent<SFBossLifeBar>();
		Bar("DistBar", cam, 0).AddComponent<SFDistBar>();
		Panel("StopPanel", cam, "resume", "OnceMore").AddComponent<SFStopPanel>();
		Panel("ReviveMenu", cam, "Revive", "GiveUp").AddComponent<SFRevieManue>();
		GameObject pad = Build.Obj("Controller", cam, 0, 0);
		pad.AddComponent<SFPlayerController>();
		foreach (string n in new[] { "ButtonJump", "ButtonAttack", "ButtonBoom", "ButtonStop" })
		{
			Build.Box(Build.Obj(n, pad, 0, 0), n == "ButtonStop" ? 1 : 2, n == "ButtonStop" ? 1 : 2, true);
		}
		GameObject boom = pad.transform.FindChild("ButtonBoom").gameObject;
		boom.AddComponent<SFBoomButton>();
		Build.Obj("Light", boom);
	}

	/// <summary>
	/// A bar: an object with a child "Bar" that its script stretches.
	/// </summary>
	static GameObject Bar(string name, GameObject parent, float y)
	{
		GameObject go = Build.Obj(name, parent, 0, y);
		Build.Obj("Bar", go);
		return go;
	}

	/// <summary>
	/// A touch panel with two buttons side by side (trigger boxes), in front of the road.
	/// </summary>
	static GameObject Panel(string name, GameObject cam, string left, string right)
	{
		GameObject go = Build.Obj(name, cam, 0, 0);
		Build.Box(Build.Obj(left, go, -2, 0), 2, 1, true);
		Build.Box(Build.Obj(right, go, 2, 0), 2, 1, true);
		return go;
	}
}
