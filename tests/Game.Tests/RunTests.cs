// The run (scene "Scene"): running, jumping, shooting and rampaging; pause; death and revive.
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
		string[] all = new string[Guest.Length + commands.Length];
		Guest.CopyTo(all, 0);
		commands.CopyTo(all, Guest.Length);
		return s.Play(all);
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
				"show XY(Clone)", "tap 800 300", "show XY(Clone)", "wait 0.1", "tap 800 300", "wait 0.2", "show XY(Clone)",
				"show Controller/ButtonBoom", "tap Controller/ButtonBoom", "show Controller/ButtonBoom", "show Dark");
			Assert.DoesNotContain("Exception", o);
			Assert.True(Pos(o, "Main Camera")[0] > 8);
			Assert.True(Pos(o, "Enemy")[1] > 2);
			Assert.Contains("PopNum(Clone) [UILabel] text=\"9\"", o);
			float ground = Pos(o, "XY(Clone)")[1];
			float jump = Pos(o, "XY(Clone)", 1)[1];
			Assert.True(jump > ground && Pos(o, "XY(Clone)", 2)[1] > jump + 1);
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
				"tap StopPanel/resume", "wait 1", "show Main Camera", "tap Controller/ButtonStop", "tap StopPanel/OnceMore", "wait 0.5", "scene");
			Assert.Contains("ButtonStop [BoxCollider2D]", o);
			Assert.Contains("StopPanel [SFStopPanel]", o);
			Assert.Equal(Pos(o, "Main Camera")[0], Pos(o, "Main Camera", 1)[0]);
			Assert.True(Pos(o, "Main Camera", 2)[0] > Pos(o, "Main Camera", 1)[0] + 5);
			Assert.Contains("scene Score", o);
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
			Assert.Contains("buydiamond?key=", s.Requests);
			Assert.Equal(-2.3f, Pos(o, "XY(Clone)")[1]);
		}
	}

	[Fact]
	public void GuestWithoutDiamondsGetsTheShopThenGivesUp()
	{
		using (Session s = new Session())
		{
			string o = Run(s, "wait 30", "tap ReviveMenu/Revive", "show BuyDiamond(Clone)", "show ReviveMenu", "tap ReviveMenu/GiveUp", "wait 0.5", "scene");
			Assert.Contains("BuyDiamond(Clone)", o);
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
			string o = Run(s, new[] { "wait 10", "show GameManager/Life", "wait 2", "show GameManager/Life", "wait 2", "show Banana", "wait 1.5", "show Banana", "wait 2.2", "show GameManager/Life",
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
		}
	}
}
