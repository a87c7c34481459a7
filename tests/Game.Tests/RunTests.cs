// The run (scene "Scene"): running, jumping, shooting and rampaging; enemies, hazards, pickups and
// the flower; pets, weapons, armour and vehicles; the boss; pause; death and revive; the Run scene.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RunTests
{
	/// <summary>
	/// A guest's first launch, then the run loaded as the editor would (the default loadout: XY).
	/// </summary>
	static readonly string[] Guest = { "tap Guest", "tap Guest/Tip", "wait 1", "load Scene" };

	static string Run(Session s, params string[] commands)
	{
		return s.Play(Guest.Concat(commands).ToArray());
	}

	/// <summary>
	/// The position printed by the n-th `show` line of an object.
	/// </summary>
	static float[] Pos(string output, string name, int n = 0)
	{
		MatchCollection m = Regex.Matches(output, Regex.Escape(name) + @" [^\n]*pos=\(([-\d.]+), ([-\d.]+)\)");
		return new[] { float.Parse(m[n].Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m[n].Groups[2].Value, CultureInfo.InvariantCulture) };
	}

	[Fact]
	public void HeroRunsJumpsShootsAndRampages()
	{
		using (Session s = new Session())
		{
			string o = Run(s, "wait 1.2", "show Main Camera", "tap 100 300", "wait 0.25", "tap 100 300", "wait 0.5", "show Enemy", "show PopNum(Clone)",
				"show XY(Clone)", "tap 800 300", "show XY(Clone)", "wait 1.4", "show XY(Clone)", "tap 800 300", "wait 0.3", "show XY(Clone)",
				"show Controller/ButtonBoom", "tap Controller/ButtonBoom", "show Controller/ButtonBoom", "show Dark");
			Assert.DoesNotContain("Exception", o);
			Assert.True(Pos(o, "Main Camera")[0] > 8);
			Assert.True(Pos(o, "Enemy")[1] > 2);
			Assert.Contains("PopNum(Clone) [UILabel] text=\"10\"", o);
			// A jump leaves the ground; falling from it, the second tap rises again (double jump).
			Assert.True(Pos(o, "XY(Clone)", 1)[1] > Pos(o, "XY(Clone)")[1]);
			Assert.True(Pos(o, "XY(Clone)", 3)[1] > Pos(o, "XY(Clone)", 2)[1] + 1);
			Assert.Contains("  Light [] ", o);
			Assert.Contains("  Light (hidden) [] ", o);
			Assert.Contains("Dark [SpriteRenderer SFFadeOut]", o);
		}
	}

	[Fact]
	public void StopButtonPausesResumesAndEndsTheRun()
	{
		using (Session s = new Session())
		{
			string o = Run(s, "wait 8", "show Controller/ButtonStop", "tap Controller/ButtonStop", "show StopPanel", "show Main Camera", "wait 1", "show Main Camera",
				"tap StopPanel/resume", "wait 1", "show Main Camera", "tap Controller/ButtonStop", "tap StopPanel/OnceMore", "wait 0.5", "scene", "show ScoreManager");
			Assert.Contains("ButtonStop [BoxCollider2D]", o);
			Assert.Contains("StopPanel [SFStopPanel]", o);
			Assert.Equal(Pos(o, "Main Camera")[0], Pos(o, "Main Camera", 1)[0]);
			Assert.True(Pos(o, "Main Camera", 2)[0] > Pos(o, "Main Camera", 1)[0] + 5);
			Assert.Contains("scene Score", o);
			// The score of the distance run so far.
			Assert.Matches("Score \\[UILabel SFLabel\\] text=\"[1-9][0-9]{3}\"", o);
		}
	}

	[Fact]
	public void DeadHeroRevivesForDiamondsSavedToTheServer()
	{
		using (Session s = new Session())
		{
			string o = s.Play("tap SignInWeibo", "wait 2", "load Scene", "wait 30", "show ReviveMenu", "tap ReviveMenu/Revive", "wait 3", "show ReviveMenu", "show GameManager/Life", "show XY(Clone)");
			Assert.Contains("ReviveMenu [SFRevieManue]", o);
			Assert.Contains("ReviveMenu (hidden)", o);
			Assert.Contains("Heart2 []", o);
			Assert.Contains("buydiamond?key=50123001&count=261", s.Requests);
			Assert.Equal(-2.3f, Pos(o, "XY(Clone)")[1]);
		}
	}

	[Fact]
	public void GuestWithoutDiamondsGetsTheShopThenGivesUp()
	{
		using (Session s = new Session())
		{
			string o = Run(s, "wait 30", "tap ReviveMenu/Revive", "show BuyDiamond(Clone)", "tap BuyDiamond(Clone)/BuyDiamond60", "show ReviveMenu", "tap ReviveMenu/GiveUp", "wait 0.5", "scene");
			Assert.Contains("purchaseFailedEvent: -1005 User canceled: Sixty_Diamond not paid", o);
			Assert.Contains("ReviveMenu [SFRevieManue]", o);
			Assert.Contains("scene Score", o);
			// With the cloud (bought with coins): its UFO helper, short of diamonds, ends there too.
			o = s.Play("tap Guest", "wait 1", "tap VehicleButton", "wait 1", "tap VehicleMarket/Box1/Buy", "tap ConfirmButton", "wait 0.5", "tap MarketBack", "wait 1",
				"tap StartButton", "wait 11", "show UFO(Clone)", "wait 30", "show ReviveMenu", "tap ReviveMenu/GiveUp", "wait 0.5", "scene");
			Assert.Contains("UFO(Clone) [", o);
			Assert.Contains("ReviveMenu [SFRevieManue]", o);
			Assert.Contains("scene Score", o);
		}
	}

	[Fact]
	public void EnemiesAndSpikesHurtHeartsHealBananaSlidesFlowerCaptures()
	{
		using (Session s = new Session())
		{
			string[] taps = new string[14];
			System.Array.Fill(taps, "tap 800 300");
			// A rampage first: it ends after its 5 s, and then all of these work on the hero again.
			string o = Run(s, new[] { "wait 3.5", "tap Controller/ButtonBoom", "wait 6.5", "show GameManager/Life", "wait 2", "show GameManager/Life", "wait 2", "show Banana", "wait 1.5", "show Banana", "wait 2.2", "show GameManager/Life",
				"wait 1.6", "show BreakFreeBar(Clone)" }.Concat(taps).Concat(new[] { "wait 1", "show Main Camera" }).ToArray());
			string[] hearts = o.Split("Life [SFLife]");
			Assert.Contains("Heart2 (hidden)", hearts[1]);
			Assert.Contains("Heart2 []", hearts[2]);
			Assert.Contains("Heart2 (hidden)", hearts[3]);
			Assert.Contains("Banana [", o);
			Assert.Contains("error: no object Banana", o);
			Assert.Contains("BreakFreeBar(Clone)", o);
			Assert.True(Pos(o, "Main Camera")[0] > 140);
			// Once more without tapping: the flower ends the run, and the hero stays dead.
			o = s.Play("tap Guest", "wait 1", "load Scene", "wait 22", "show ReviveMenu", "show Main Camera", "wait 1", "show Main Camera");
			Assert.Contains("ReviveMenu [SFRevieManue]", o);
			Assert.Equal(Pos(o, "Main Camera")[0], Pos(o, "Main Camera", 1)[0]);
			// Past 500, faster: hurt, the hero is caught within his 2 s of hurt, and their end leaves him caught.
			o = s.Play(new[] { "tap SignInWeibo", "wait 2", "load Scene" }.Concat(Session.Times(450, "tap ReviveMenu/Revive", "tap 800 300", "wait 0.1"))
				.Concat(new[] { "wait 5.1", "show BreakFreeBar(Clone)", "show Main Camera", "wait 1", "show Main Camera" }).ToArray());
			Assert.Contains("BreakFreeBar(Clone) [", o);
			Assert.Equal(Pos(o, "Main Camera")[0], Pos(o, "Main Camera", 1)[0]);
		}
	}

	[Fact]
	public void BossAppearsFightsIsKnockedOutAndPortalLeadsToNextTheme()
	{
		using (Session s = new Session())
		{
			// A guest's jump timed to fall on the second enemy: the stomp kills it (the first, run past,
			// stays) and bounces the hero up again.
			string o = Run(s, "wait 6.65", "tap 800 300", "wait 2.5", "show XY(Clone)", "wait 1", "show");
			Assert.True(Pos(o, "XY(Clone)")[1] > 0);
			Assert.Single(Regex.Matches(o, "  Enemy \\["));
			// An account (diamonds for revives) runs on, jumping and shooting, to the boss distance,
			// then hops over the spikes: the spike skill, ended as a miss, is chosen again and spikes
			// again. Landed, one jump falls on the boss's head as it runs in from behind: show time,
			// when each swipe across the boss hits it, until it is down.
			string[] hop = { "tap 800 300", "swipe HitChecker 300 0", "show Main Camera/PopNum(Clone)", "wait 0.5" };
			o = s.Play(new[] { "tap SignInWeibo", "wait 2", "load Scene" }
				.Concat(Session.Times(560, "tap ReviveMenu/Revive", "tap 800 300", "wait 0.1"))
				.Concat(new[] { "show NW(Clone)", "show Boss", "show BossLifeBar" })
				.Concat(Session.Times(40, hop)).Concat(new[] { "show m_Tine(Clone)" }).Concat(Session.Times(24, hop))
				.Concat(new[] { "wait 1.85", "tap 800 300", "wait 2.5" }).Concat(Session.Times(6, hop))
				.Concat(new[] { "show ShowTime", "show SpaceTimeDoor(Clone)", "show BossLifeBar", "wait 4", "show", "show BGCandy(Clone)", "show DistBar",
					"load Run", "wait 4", "tap Controller/ButtonStop", "tap StopPanel/OnceMore", "wait 0.5", "show SprizeLight(Clone)" }).ToArray());
			Assert.Contains("NW(Clone) [", o);
			Assert.Contains("\nBoss [SpriteRenderer", o);
			Assert.Contains("BossLifeBar [SFBossLifeBar]", o);
			Assert.Contains("\nm_Tine(Clone) [", o);
			Assert.Contains("\nShowTime [SpriteRenderer", o);
			Assert.Contains("PopNum(Clone) [UILabel] text=\"2 HIT\"", o);
			Assert.Contains("SpaceTimeDoor(Clone)", o);
			Assert.Contains("BossLifeBar (hidden)", o);
			Assert.Contains("BGCandy(Clone)", o);
			// The next theme's pieces, loaded after the knock-out, wait for its door: no boss ground of it.
			Assert.DoesNotMatch(@"\nboss\d\(Clone\) \[SFRoad\][^\n]*\n(  [^\n]*\n)*  Candy ", o);
			Assert.Contains("DistBar [SFDistBar]", o);
			// Ended in Run (as after the last boss), the prize pops up on Score.
			Assert.Contains("SprizeLight(Clone) []", o);
			// The prize is bought for the account: the first login's hero gift, then the prize (the gold,
			// the login's gift and the Score's, aside).
			Assert.Equal(2, Regex.Matches(s.Requests, "api/buy\\?type=(?!gold)").Count);
		}
	}

	/// <summary>
	/// A new account (its first sign-in, then one more launch playing the commands), with the
	/// lucky draw's spear (22) and golden armour (13) on the server.
	/// </summary>
	static string Account(Session s, params string[] commands)
	{
		s.Play("tap SignInWeibo", "wait 2");
		using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
		{
			foreach (string prop in new[] { "22&generalPropType=2", "13&generalPropType=1" })
			{
				http.GetStringAsync("http://127.0.0.1:" + s.Server.Port + "/game/bbSG/api/buy?type=generalProp&payType=gold&surplus=30000&count=1&key=50123001&goodsId=" + prop).Wait();
			}
		}
		return s.Play(new[] { "tap SignInWeibo", "wait 2" }.Concat(commands).ToArray());
	}

	/// <summary>
	/// Buys the first two of a market (coins, then the second's price) and chooses the first.
	/// </summary>
	static string[] BuyTwo(string button, string market, string second)
	{
		return new[] { "tap " + button, "wait 1", "tap " + market + "/Box1/Buy", "tap ConfirmButton", "wait 0.5", "tap " + market + "/Box2/Buy", "tap " + second, "wait 0.5",
			"tap " + market + "/Box1", "wait 0.5", "tap MarketBack", "wait 1" };
	}

	[Fact]
	public void PetWeaponAndArmourApplyTheirEffects()
	{
		using (Session s = new Session())
		{
			string o = Account(s, BuyTwo("PetButton", "PetMarket", "ConfirmButton").Concat(new[] { "tap EquipButton", "wait 1", "tap WeaponFrame", "wait 1",
				"tap WeaponGrid/HGrid1/Box1", "tap ArmorFrame", "wait 1", "tap ArmorGrid/HGrid1/Box1", "tap EquipBack", "wait 1",
				"tap StartButton", "wait 2.6", "show PopNum(Clone)", "show Cat(Clone)", "wait 6" }).Concat(Session.Times(12, "tap 100 300", "wait 0.1"))
				.Concat(new[] { "show ElectricityBolt(Clone)", "wait 8" }).Concat(Session.Times(10, "show PopNum(Clone)", "wait 0.3")).ToArray());
			// The armour answers the first enemy's blow with extra attack, the spear's first hit
			// sends its bolt, the cat's skill (30 s after the launch) adds 25 attack.
			Assert.Matches("PopNum\\(Clone\\) \\[UILabel\\] text=\"ATK\\+(6[89]|[78][0-9]|9[0-7])\"", o);
			Assert.Contains("Cat(Clone) [Animator AudioSource Rigidbody2D BoxCollider2D SFCat]", o);
			Assert.Contains("ElectricityBolt(Clone) [Rigidbody2D]", o);
			Assert.Contains("text=\"ATK+25\"", o);
		}
	}

	[Fact]
	public void CloudCarriesTheHeroThenItsUfoRevivesHim()
	{
		using (Session s = new Session())
		{
			string o = Account(s, BuyTwo("VehicleButton", "VehicleMarket", "DiamondButton").Concat(new[] { "tap StartButton", "wait 1", "show XY(Clone)",
				"wait 10", "show UFO(Clone)", "wait 30", "show UFO(Clone)" }).ToArray());
			Assert.Contains("SFCharactor SFDriveCloud]", o);
			Assert.Contains("  Cloud(Clone) [BoxCollider2D SFTransportation]", o);
			Assert.True(Pos(o, "XY(Clone)")[1] > 1);
			Assert.Contains("UFO(Clone) [SpriteRenderer BoxCollider2D SFUFO]", o);
			Assert.Contains("error: no object UFO(Clone)", o);
			// 280 diamonds, 40 for the rocket, 19 for the revive.
			Assert.Contains("buydiamond?key=50123001&count=221", s.Requests);
		}
	}

	[Fact]
	public void AfterTheLastBossTheRunGoesOnInRun()
	{
		using (Session s = new Session())
		{
			string o = Run(s, "load Run", "wait 3", "scene", "show 0(Clone)", "show Main Camera", "show XY(Clone)", "wait 1", "show GameManager/CatchThem", "show SpaceTimeDoor(Clone)",
				"tap Controller/ButtonStop", "show StopPanel", "tap StopPanel/OnceMore", "wait 0.5", "scene");
			Assert.Contains("scene Run", o);
			Assert.Contains("0(Clone) [SFRoad]", o);
			Assert.True(Pos(o, "Main Camera")[0] > 20);
			Assert.Equal(-2.3f, Pos(o, "XY(Clone)")[1]);
			// The game has started (the tip, the next theme's door) and, the intro boss gone, it pauses.
			Assert.Contains("CatchThem [] pos", o);
			Assert.Contains("SpaceTimeDoor(Clone) [", o);
			Assert.Contains("StopPanel [SFStopPanel]", o);
			Assert.Contains("scene Score", o);
			// 500 on from the first door the next theme loads: until its door is passed (its
			// background), the road goes on with the pieces of the theme it loaded last.
			o = s.Play(new[] { "tap Guest", "wait 1", "load Run" }.Concat(Session.Times(570, "tap 800 300", "wait 0.1")).Append("show").ToArray());
			Assert.Contains("BGCandy(Clone)", o);
			Assert.DoesNotContain("  Candy [", o);
		}
	}
}
