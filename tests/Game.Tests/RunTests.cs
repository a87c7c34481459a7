// The run (scene "Scene"): running, jumping, shooting and rampaging; pause; death and revive.
using System.Globalization;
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
}
