// The prefabs of the run: heroes, their shots and rampages, pets, weapons, armours, vehicles, road
// pieces, bosses, the intro boss, enemies, hazards, pickups, the HUD's pop-ups and panels.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
	/// <summary>
	/// Width of a road piece from its origin to its end marker (the maker adds 2.54 between pieces,
	/// so the ground reaches back that far).
	/// </summary>
	const float RoadLength = 48;

	static void RegisterRun()
	{
		Engine.RegisterPrefabFamily("Prefabs/Charactor/", Hero);
		Engine.RegisterPrefabFamily("Prefabs/Armmo/", p =>
		{
			GameObject go = Build.Obj("Armmo");
			Build.Box(go, 0.5f, 0.5f, true);
			go.AddComponent<Armmo>().ArmmoStyle = Armmo.Style.Straight;
			return go;
		});
		Engine.RegisterPrefabFamily("Prefabs/Pat/", Pet);
		Engine.RegisterPrefabFamily("Weapon/", p => Gear(p, "QLD SFQingLongYanYueDao YQ SFLiangYinQiang SJ SFXuanGuJian KSF SFKaiShanFu SM SFZhangBaSheMao AHHJ SFHeiSeHuaJi YWS SFYuWenShu"));
		Engine.RegisterPrefabFamily("Armour/", p => Gear(p, "BW SFBaoWenPiYi ZY SFZhaoYunZhanJia DG SFDGZhanJia ZF SFZhangFeiZhanPao YXY SFYeXingYi XSF SFXueShiFu"));
		Engine.RegisterPrefabFamily("Prefabs/Transportation/", Vehicle);
		Engine.RegisterPrefabFamily("Scene/", Road);
		Engine.RegisterPrefabFamily("Run/", Road);
		Engine.RegisterPrefabFamily("prefabs/Boss/", Boss);
		// The bosses' shots their scripts move ("name script", "-": none): the robot's melon
		// (kinematic until its cannon fires it), the mummy's missile, Dong Zhuo's thrown bomb, ICE's
		// snowball (its clip ends telling ICE it missed); the mummy's flying road, ground to land on.
		foreach (string shot in new[] { "m_Watermelon SFWatermalone", "m_Missile SFMissile", "m_Bomb -", "SnowBall ClipEvent", "m_Pharaoh SFMummyFlyingRoad" })
		{
			string[] t = shot.Split(' ');
			Engine.RegisterPrefab("Effect/" + t[0], () =>
			{
				GameObject go = Build.Obj(t[0]);
				bool road = t[0] == "m_Pharaoh";
				go.layer = road ? LayerMask.NameToLayer("Ground") : 0;
				Body(go, road ? 0.9f : 0.5f, !road, true).GetComponent<Rigidbody2D>().isKinematic = t[0] == "m_Watermelon";
				if (t[1] != "-")
				{
					go.AddComponent(Game(t[1]) ?? typeof(ClipEvent));
				}
				return go;
			});
		}
		// The one-shot effects the effect creator leaves in the scene go away by the game's AutoDestroy.
		foreach (string effect in new[] { "CFXM_Hit_B White", "Explosion", "Smoke", "CFXM_SmallExplosionAlt", "BombBoom", "StartBoom", "FlyingStart", "LightSpeed", "coinStartEffect", "XiaoYEffect" })
		{
			Engine.RegisterPrefab("Effect/" + effect, () => Build.Obj(effect).AddComponent<AutoDestroy>().gameObject);
		}
		Engine.RegisterPrefab("Prefabs/Tool/DZGameStart", IntroBoss);
		Engine.RegisterPrefab("Prefabs/Tool/UFO", () => Thing<SFUFO>("UFO", 1, true));
		Engine.RegisterPrefab("Prefabs/Tool/FlySprizeBox", () => Thing<SFRecoverHealth>("FlySprizeBox", 1, true));
		Engine.RegisterPrefab("Prefabs/UI/PopNum", () => Build.Label("PopNum", null).gameObject);
		Engine.RegisterPrefab("Prefabs/UI/BreakFreeBar", () =>
		{
			GameObject go = Build.Obj("BreakFreeBar");
			go.AddComponent<SFBreakFree>();
			Build.Obj("Bar", go);
			return go;
		});
		Engine.RegisterPrefab("Prefabs/UI/BuyDiamond", () =>
		{
			GameObject go = Build.Obj("BuyDiamond");
			Scenes.DiamondButtons(go);
			return go;
		});
		// The spear's bolt flies on by its body.
		Engine.RegisterPrefab("Effect/ElectricityBolt", () =>
		{
			GameObject go = Build.Obj("ElectricityBolt");
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
			return go;
		});
	}

	/// <summary>
	/// A hero: Prefabs/Charactor/&lt;nick&gt;/&lt;nick&gt;&lt;outfit&gt;, its class by nick (ZY and ZF with their
	/// rampage), the feet and hand points, the face, the voice; it fires Prefabs/Armmo/&lt;nick&gt;.
	/// </summary>
	static GameObject Hero(string path)
	{
		string nick = path.Split('/')[2];
		GameObject go = Build.Obj(nick);
		go.tag = "Player";
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		go.AddComponent<AnimatorClips>().table = "Attack 0.25 Run";
		Body(go, 1, false, true);
		go.AddComponent<AudioSource>();
		go.AddComponent<SFVoiceBase>();
		Type type = nick == "ZY" ? typeof(SFZhaoYun) : nick == "ZF" ? typeof(SFZhangFei) : typeof(SFCharactor);
		SFCharactor hero = (SFCharactor)go.AddComponent(type);
		hero.ArmmoName = nick;
		// Xiao Y's shot fells a soldier (10 health) at once, as the training's attack lesson has it.
		hero.ATK = nick == "XY" ? 10 : hero.ATK;
		if (nick != "XY")
		{
			GameObject rampage = Build.Obj("Rampage");
			Build.Box(rampage, 3, 3, true);
			rampage.AddComponent(nick == "ZY" ? typeof(SFZhaoYunRampage) : typeof(SFZhangFeiRampage));
			hero.m_Rampage = rampage;
		}
		Build.Obj("groundCheck", go, 0, -0.7f);
		Build.Obj("attackPos", go, 0.6f, 0);
		GameObject face = Build.Obj("Face", go);
		face.AddComponent<SpriteRenderer>();
		face.AddComponent<SFFaceController>();
		return go;
	}

	/// <summary>
	/// A pet: Prefabs/Pat/&lt;nick&gt; with its class, the GroundCheck and the Mode sprite (no nick: no
	/// pet, the blank the engine gives for a missing prefab).
	/// </summary>
	static GameObject Pet(string path)
	{
		string nick = path.Substring("Prefabs/Pat/".Length);
		if (nick == "")
		{
			return null;
		}
		GameObject go = Build.Obj(nick);
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		Body(go, 0.8f, false, true);
		Build.Obj("GroundCheck", go, 0, -0.5f);
		Build.Obj("Mode", go).AddComponent<SpriteRenderer>();
		Fill(go.AddComponent(Game("SF" + nick)));
		return go;
	}

	/// <summary>
	/// A weapon or an armour: its class from the "nick class ..." table (none chosen: a blank).
	/// </summary>
	static GameObject Gear(string path, string table)
	{
		string nick = path.Substring(path.IndexOf('/') + 1);
		if (nick == "")
		{
			return null;
		}
		string[] t = table.Split(' ');
		GameObject go = Build.Obj(nick);
		go.AddComponent(Game(t[Array.IndexOf(t, nick) + 1]));
		return go;
	}

	/// <summary>
	/// A vehicle: the cloud leaves the UFO helper behind when it is gone; the rocket flies longer
	/// (none chosen: a blank).
	/// </summary>
	static GameObject Vehicle(string path)
	{
		if (path.EndsWith("/"))
		{
			return null;
		}
		GameObject go = Build.Obj(path.Substring(path.LastIndexOf('/') + 1));
		Build.Box(go, 1.5f, 0.5f, true);
		SFTransportation t = go.AddComponent<SFTransportation>();
		t.offset = new Vector3(0, -0.3f, 0);
		if (go.name == "Rocket")
		{
			t.flyTime = 15;
		}
		else
		{
			t.AfterFlyObj = Build.Prefab("Prefabs/Tool/UFO");
		}
		return go;
	}

	/// <summary>
	/// A road piece Scene/&lt;theme&gt;/&lt;tier&gt;/&lt;tier&gt;&lt;i&gt; (or the endless run's Run/&lt;theme&gt;/&lt;i&gt;,
	/// as the normal tier): solid ground on the Ground layer from 2.54 before its origin to its end
	/// marker FinalLand, and on it four coins and what the tier holds: start: an enemy
	/// and a heart; normal: a banana, spikes, the capturing flower; difficult: an enemy, the flower,
	/// spikes; boss: bare ground.
	/// </summary>
	static GameObject Road(string path)
	{
		string[] parts = path.Split('/');
		string tier = parts.Length > 3 ? parts[2] : "normal";
		GameObject go = Build.Obj(path.Substring(path.LastIndexOf('/') + 1));
		SFRoad road = go.AddComponent<SFRoad>();
		road.FinalLand = Build.Obj("FinalLand", go, RoadLength, 0).transform;
		// The piece's art, by its theme.
		Build.Obj(parts[1], go);
		// The boss ground is a row of tiles, so ICE's punch cracks (and drops) only the one ahead.
		int tiles = tier == "boss" ? 20 : 1;
		float w0 = (RoadLength + 2.54f) / tiles;
		for (int i = 0; i < tiles; i++)
		{
			GameObject ground = Build.Obj("Ground", go, -2.54f + w0 * (i + 0.5f), -0.5f);
			ground.layer = LayerMask.NameToLayer("Ground");
			Build.Box(ground, w0, 1);
		}
		string things = tier == "start" ? "Enemy 16 Heart 30" : tier == "normal" ? "Banana 10 Tine 24 Flower 38"
			: tier == "difficult" ? "Enemy 10 Flower 24 Tine 38" : "";
		string[] w = things.Split(' ');
		for (int i = 0; i + 1 < w.Length; i += 2)
		{
			GameObject thing = Thing(w[i]);
			thing.transform.parent = go.transform;
			thing.transform.localPosition = new Vector3(float.Parse(w[i + 1]), 0.5f, 0);
		}
		// A row of coins on every piece, where the hero runs (between the things).
		for (int i = 0; i < 4; i++)
		{
			GameObject coin = Build.Obj("Coin", go, 31 + i, 0.5f);
			coin.tag = "Coin";
			Build.Box(coin, 0.5f, 0.5f, true);
			coin.AddComponent<SFCoin>();
		}
		return go;
	}

	/// <summary>
	/// What a road piece carries, by name.
	/// </summary>
	static GameObject Thing(string name)
	{
		switch (name)
		{
			case "Enemy":
				return Enemy();
			case "Tine":
				GameObject tine = Thing<Tine>(name, 1, false);
				tine.AddComponent<Animator>();
				return tine;
			case "Flower":
				GameObject go = Thing<SFFlower>(name, 1, true);
				go.AddComponent<Animator>();
				Build.Obj("MouthPos", go, 0, 1);
				return go;
			case "Banana":
				return Thing<SFBanana>(name, 1, true);
			default:
				return Thing<SFRecoverHealth>(name, 1, true);
		}
	}

	static Type Game(string name)
	{
		return typeof(SFCharactor).Assembly.GetType(name);
	}

	/// <summary>
	/// An enemy: a solid body on the Enermy layer with its attack point in front (to its left).
	/// </summary>
	static GameObject Enemy()
	{
		GameObject go = Build.Obj("Enemy");
		go.AddComponent<Animator>();
		go.AddComponent<SFEnermy>();
		Body(go, 1, false, true);
		Build.Obj("attackPos", go, -0.55f, 0);
		return go;
	}

	/// <summary>
	/// A boss prefabs/Boss/&lt;name&gt;: its class by name (its id the theme's place), the points its
	/// skills use, face and voice; the shots and effects its skills make are blanks.
	/// </summary>
	static GameObject Boss(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1);
		string[] t = "NW SFNightWalker Robot SFBossRobot ICE SFBossIce Mummy SFBossMummy LvBu SFBossLvBu DongZhuo SFBossDZ".Split(' ');
		GameObject go = Build.Obj(name);
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		go.AddComponent<SFVoiceBase>();
		// 1.6 wide, so a boss held up behind the hero stands 1.3 from him: past the 1.28 that the
		// robot's ram waits for before it runs on.
		Body(go, 1.6f, false, true);
		SFBoss boss = (SFBoss)go.AddComponent(Game(t[Array.IndexOf(t, name) + 1]));
		// A short fight: the script adds 2000 for each boss already down.
		boss.health = 40;
		boss.m_ID = Array.IndexOf(t, name) / 2 + 1;
		Fill(boss);
		foreach (string n in new[] { "groundCheck", "attackPos", "RemoteAttackPos", "CannonPos" })
		{
			Build.Obj(n, go, n == "groundCheck" ? 0 : -0.8f, n == "groundCheck" ? -1 : 0);
		}
		Build.Obj("Face", go).AddComponent<SpriteRenderer>().gameObject.AddComponent<SFFaceController>();
		return go;
	}

	/// <summary>
	/// The intro boss that runs ahead at the start: face, voice, its small life bar.
	/// </summary>
	static GameObject IntroBoss()
	{
		GameObject go = Build.Obj("DZGameStart");
		go.AddComponent<AudioSource>();
		go.AddComponent<SFVoiceBase>();
		Fill(go.AddComponent<SFDZStartAnim>());
		Build.Obj("Face", go).AddComponent<SpriteRenderer>().gameObject.AddComponent<SFFaceController>();
		Build.Obj("Bar", Build.Obj("LifeBar", go, 0, 1.5f)).transform.parent.gameObject.AddComponent<SFLifeBar>();
		return go;
	}

	/// <summary>
	/// A thing on the road with its script: a sprite and a box; a solid one (a hazard) on the Enermy
	/// layer, so the hero passes it while he is hurt.
	/// </summary>
	static GameObject Thing<T>(string name, float size, bool trigger) where T : Component
	{
		GameObject go = Build.Obj(name);
		go.AddComponent<SpriteRenderer>();
		Build.Box(go, size, size, trigger);
		go.layer = trigger ? 0 : LayerMask.NameToLayer("Enermy");
		go.AddComponent<T>();
		return go;
	}

	/// <summary>
	/// A box collider and, when asked, a rigid body.
	/// </summary>
	static Collider2D Body(GameObject go, float size, bool trigger, bool rigid)
	{
		if (rigid)
		{
			go.AddComponent<Rigidbody2D>();
		}
		return Build.Box(go, size, size, trigger);
	}

	/// <summary>
	/// Gives every GameObject field a script left empty (the skills' shots and effects) a blank
	/// object named after the field, as art the run does not draw.
	/// </summary>
	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null)
			{
				f.SetValue(c, Build.Prefab("Effect/" + f.Name));
			}
			else if (f.FieldType == typeof(GameObject[]) && f.GetValue(c) == null)
			{
				f.SetValue(c, new[] { Build.Prefab("Effect/" + f.Name) });
			}
		}
	}
}

/// <summary>
/// The animator controller's transitions of a prefab ("state seconds next ..."), given to its
/// Animator when the clone wakes (the clip table is the controller asset's, which clones share).
/// </summary>
public class AnimatorClips : MonoBehaviour
{
	public string table;

	void Awake()
	{
		string[] t = table.Split(' ');
		for (int i = 0; i + 2 < t.Length; i += 3)
		{
			GetComponent<Animator>().SetClip(t[i], float.Parse(t[i + 1], System.Globalization.CultureInfo.InvariantCulture), t[i + 2]);
		}
	}
}

/// <summary>
/// An animation clip's closing event: after the clip's length it tells the owner (up the parents)
/// the message and the object goes.
/// </summary>
public class ClipEvent : MonoBehaviour
{
	public string message = "SnowBallAttackMiss";
	public float length = 1;

	void Update()
	{
		if ((length -= Time.deltaTime) <= 0)
		{
			SendMessageUpwards(message, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
