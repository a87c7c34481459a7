// The TrainingBase scene: the run's frame (camera with its overlays and revive menu, game manager,
// energy, life and boss bars, ground) and the training: three soldiers, the dummy boss, and
// SFTrainingBase with its three buttons on the camera.
using UnityEngine;

public static partial class Scenes
{
	static void TrainingBase()
	{
		GameObject cam = Build.Camera();
		cam.AddComponent<SFCamera>();
		foreach (string n in new[] { "Boss", "ShowTime", "Dark" })
		{
			GameObject o = Build.Obj(n, cam);
			o.AddComponent<SpriteRenderer>();
			o.SetActive(false);
		}
		GameObject gm = Build.Obj("GameManager");
		gm.AddComponent<SFGameManager>();
		gm.AddComponent<SFEffectCreator>();
		GameObject life = Build.Obj("Life", gm);
		life.AddComponent<SFLife>();
		for (int i = 0; i < 3; i++)
		{
			Build.Obj("Heart" + i, life);
		}
		Bar("BoomButton", cam, "Light").AddComponent<SFBoomButton>();
		Bar("BossLifeBar", cam, "Bar").AddComponent<SFBossLifeBar>();
		Bar("DistBar", cam, "Bar").AddComponent<SFDistBar>();
		Panel("ReviveMenu", cam, "Revive", "GiveUp").AddComponent<SFRevieManue>();
		GameObject ground = Build.Obj("Ground", null, 60, -3.5f);
		ground.layer = LayerMask.NameToLayer("Ground");
		Build.Box(ground, 160, 1);
		SFTrainingBase tb = Build.Obj("Training", cam).AddComponent<SFTrainingBase>();
		foreach (string n in new[] { "ButtonJump", "ButtonAttack", "ButtonBoom" })
		{
			Build.Box(Build.Obj(n, tb.gameObject), 1.5f, 1.5f);
		}
		tb.PointOut = Build.Prefab("TrainingBase/PointOut");
		tb.Pass = Build.Prefab("TrainingBase/Pass");
		tb.Dark = Build.Obj("Shade", cam);
		tb.Dark.SetActive(false);
		tb.SpearSoldier = Soldier("SpearSoldier", 14, SFEnermy.Type.Spear);
		tb.ShildSoldier = Soldier("ShildSoldier", 28, SFEnermy.Type.Shield);
		tb.SpearSoldierCapteam = Soldier("SpearSoldierCapteam", 42, SFEnermy.Type.Spear);
		tb.Boss = Body("Boss", 60);
		tb.Boss.AddComponent<SFBossGuidor>().health = 100;
		tb.Boss.AddComponent<SFVoiceBase>();
		Build.Obj("Face", tb.Boss).AddComponent<SpriteRenderer>().gameObject.AddComponent<SFFaceController>();
	}

	/// <summary>
	/// A bar or button with the one child its script looks for.
	/// </summary>
	static GameObject Bar(string name, GameObject parent, string child)
	{
		GameObject go = Build.Obj(name, parent);
		Build.Obj(child, go);
		return go;
	}

	/// <summary>
	/// A body standing on the ground: a box, a rigidbody, an animator and the sound it makes.
	/// </summary>
	static GameObject Body(string name, float x)
	{
		GameObject go = Build.Obj(name, null, x, -2.4f);
		go.tag = "Enermy";
		go.layer = LayerMask.NameToLayer("Enermy");
		Build.Box(go, 0.8f, 1.2f);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// A soldier the hero runs through (a trigger held at its height), so the boom can carry the
	/// hero past the captain.
	/// </summary>
	static GameObject Soldier(string name, float x, SFEnermy.Type type)
	{
		GameObject go = Body(name, x);
		go.collider2D.isTrigger = true;
		go.rigidbody2D.gravityScale = 0;
		go.AddComponent<SFEnermy>().m_Type = type;
		Build.Obj("attackPos", go, -0.45f, 0);
		return go;
	}
}
