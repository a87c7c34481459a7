// After the run: the Score screen and its save, the lucky draw, and the training base of a first
// guest login.
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static Session;

public class AfterRunTests
{
	const string Account = "50123001";
	static readonly string[] GuestFirst = { "tap Guest", "tap Guest/Tip", "wait 1" };
	static readonly string[] GuestLater = { "tap Guest", "wait 1" };

	/// <summary>
	/// Calls the server for the account, as a purchase elsewhere would have (diamonds, a prop).
	/// </summary>
	static void Api(Session s, string call)
	{
		using (HttpClient http = new HttpClient())
		{
			http.GetStringAsync("http://127.0.0.1:" + s.Server.Port + "/game/bbSG/api/" + call + "&key=" + Account).Wait();
		}
	}

	/// <summary>
	/// The number a Score screen label shows.
	/// </summary>
	static int Label(string output, string name)
	{
		return int.Parse(Regex.Match(output, name + " \\[UILabel SFLabel\\] text=\"(\\d+)\"").Groups[1].Value);
	}

	/// <summary>
	/// A run of about nine seconds from the Menu's start button, ended from the pause panel.
	/// </summary>
	static readonly string[] RunToScore = { "tap StartButton", "wait 9", "tap Controller/ButtonStop", "tap StopPanel/OnceMore", "wait 0.5", "scene", "show ScoreManager" };

	[Fact]
	public void GuestRunEndsOnScoreWithNewRecordSavedLocally()
	{
		using (Session s = new Session())
		{
			s.Play(GuestFirst);
			string o = s.Play(Then(Then(GuestLater, RunToScore), "prefs"));
			Assert.Contains("scene Score", o);
			string score = Regex.Match(o, "Score \\[UILabel SFLabel\\] text=\"(\\d+)\"").Groups[1].Value;
			Assert.NotEqual("0", score);
			// The score (saved times 3) is ten a step run plus one a coin picked up: the coins shown
			// are those, and they join the guest's 30000 saved coins.
			int dist = Label(o, "Dist"), coins = Label(o, "Coin");
			Assert.True(dist > 0 && coins > 0);
			Assert.Equal(int.Parse(score) / 3 - 10 * dist, coins);
			Assert.Contains("\nCoin = " + (30000 + coins), o);
			Assert.Contains("Hightest [UILabel SFLabel] text=\"0\"", o);
			Assert.Contains("NewRecord [] pos", o);
			Assert.Contains("\nScore = " + score, o);
			Assert.Contains("Heart = 4", o);
		}
	}

	/// <summary>
	/// An account with a chosen pet: the run's end reports the pet's lost spirit and gained
	/// experience and the score to the server, and saves the gold; the same score again, in the same
	/// launch or the next, is no record.
	/// </summary>
	[Fact]
	public void AccountScoreReportsPetAndGoldAndMarksOnlyABetterScore()
	{
		using (Session s = new Session())
		{
			s.Play(SignIn);
			s.Play(Then(SignIn, "tap PetButton", "wait 1", "tap PetMarket/Box1/Buy", "tap ConfirmButton", "wait 0.5"));
			// The leopard armour (11) adds a quarter to each run's coins, at its end.
			Api(s, "buy?type=generalProp&payType=gold&surplus=27000&count=1&goodsId=11&generalPropType=1");
			// The bought pet is already chosen.
			s.Play(Then(SignIn, "tap EquipButton", "wait 1", "tap ArmorFrame", "wait 1", "tap ArmorGrid/HGrid1/Box1", "tap EquipBack", "wait 1"));
			string[] runs = s.Play(Then(Then(SignIn, RunToScore), Then(new[] { "tap SkipLevel", "tap BackToMenu", "wait 1" }, RunToScore))).Split("scene Score");
			string first = runs[1], again = runs[2];
			string second = s.Play(Then(SignIn, RunToScore));
			string score = Regex.Match(first, "Score \\[UILabel SFLabel\\] text=\"(\\d+)\"").Groups[1].Value;
			Assert.Contains("NewRecord [] pos", first);
			Assert.Contains("Hightest [UILabel SFLabel] text=\"" + score + "\"", second);
			Assert.Contains("NewRecord (hidden)", second);
			Assert.Contains("Hightest [UILabel SFLabel] text=\"" + score + "\"", again);
			Assert.Contains("NewRecord (hidden)", again);
			Assert.Matches("gameend\\?key=50123001&petId=1&petExperience=[1-9]\\d*&petPower=9[12]&.*&score=" + score, s.Requests);
			// The gold left after the pet (27000) plus each run's coins.
			Assert.Contains("buy?type=gold&key=50123001&payType=diamond&surplus=280&count=" + (27000 + Label(first, "Coin")), s.Requests);
			foreach (string run in new[] { first, second })
			{
				int picked = Label(run, "Score") / 3 - 10 * Label(run, "Dist");
				Assert.True(picked >= 4);
				Assert.Equal(picked * 5 / 4, Label(run, "Coin"));
			}
			Assert.Contains("&count=" + (27000 + Label(first, "Coin") + Label(second, "Coin")), s.Requests);
		}
	}

	/// <summary>
	/// A run that knocks two bosses out (revived when down, jumping and shooting on, hopping onto
	/// the boss and swiping in show time), ended from the pause panel: the won prizes pop up on the
	/// Score screen one after another with their light and button, each button moving on to the next.
	/// </summary>
	[Fact]
	public void KnockedOutBossesPrizesPopUpOneAfterAnotherOnScore()
	{
		using (Session s = new Session())
		{
			s.Play(SignIn);
			string o = s.Play(Then(SignIn, "load Scene")
				.Concat(Times(560, "tap ReviveMenu/Revive", "tap 800 300", "wait 0.1"))
				.Concat(Times(64, "tap 800 300", "swipe HitChecker 300 0", "wait 0.5"))
				.Concat(new[] { "wait 1.85", "tap 800 300", "wait 2.5" }).Concat(Times(6, "tap 800 300", "swipe HitChecker 300 0", "wait 0.5"))
				.Concat(Times(550, "tap ReviveMenu/Revive", "tap 800 300", "wait 0.2"))
				.Concat(Times(700, "tap ReviveMenu/Revive", "tap 800 300", "swipe HitChecker 300 0", "wait 0.3"))
				.Concat(new[] { "tap Controller/ButtonStop", "tap StopPanel/OnceMore", "wait 0.5", "show", "tap SprizeButton(Clone)", "wait 0.5", "show", "tap SprizeButton(Clone)", "wait 0.5", "show" }).ToArray());
			Assert.DoesNotContain("Exception", o);
			string[] shows = o.Split("SkipLevel [");
			string popup = "\n\\w+\\(Clone\\) \\[\\] pos=\\(0, 1\\)\n  SprizeLight\\(Clone\\) \\[\\] pos=\\(0, 1\\)\n  SprizeButton\\(Clone\\) \\[SprizeNextButton\\] pos=\\(0, -1\\)";
			Assert.True(Regex.IsMatch(shows[1], popup) && Regex.IsMatch(shows[2], popup), shows[1] + shows[2]);
			Assert.Contains("Diamond [UILabel SFLabel] text=\"6\"", shows[0]);
			Assert.DoesNotContain("SprizeLight", shows[3]);
		}
	}

	[Fact]
	public void GuestWithoutDiamondsGetsTheConfirmWindowThenGoesBack()
	{
		using (Session s = new Session())
		{
			s.Play(GuestFirst);
			string o = s.Play(Then(GuestLater, "load Score", "tap SkipLevel", "scene", "tap LuckDraw", "tap TimesDraw", "show ConnConfirmWin", "tap BackToMenu", "scene",
				"wait 0.5", "tap ConnConfirmWin/Cancel", "wait 1", "show LuckScene", "tap BackToMenu", "scene", "prefs"));
			Assert.Contains("scene LuckyDraw", o);
			string[] part = o.Split("scene ");
			Assert.DoesNotContain("ConnConfirmWin (hidden)", part[1]);
			Assert.StartsWith("LuckyDraw", part[2]);
			Assert.Contains("ConnConfirmWin (hidden)", part[2]);
			Assert.Contains("Fail (hidden)", part[2]);
			Assert.StartsWith("Menu", part[3]);
			Assert.Contains("Diamond = 19", o);
		}
	}

	[Fact]
	public void AccountDrawsTheGrandPrizeThenASmallOne()
	{
		using (Session s = new Session())
		{
			s.Play(SignIn);
			Api(s, "buydiamond?count=700");
			string o = s.Play(Then(SignIn, "load LuckyDraw", "show GrandPrixName", "tap TimesDraw", "show LuckScene/Tip", "wait 5.5", "show GrandPrixName",
				"tap LuckDraw", "show LuckScene/Tip", "show LuckScene/Fail", "wait 5.5", "tap BackToMenu", "scene", "show NewMarks", "tap EquipButton", "wait 1",
				"tap WeaponFrame", "wait 1", "show WeaponGrid"));
			Assert.Contains("GrandPrixName [UILabel] text=\"Green Dragon Blade\"", o);
			Assert.Contains("Tip [] pos", o);
			Assert.Contains("GrandPrixName [UILabel] text=\"Silver Spear\"", o);
			Assert.Matches("Tip \\[\\] pos|Text \\[UILabel\\] text=\"\\+ \\d+\"", o.Substring(o.IndexOf("Silver Spear")));
			Assert.Contains("scene Menu", o);
			Assert.Contains("WepNew [] pos", o);
			Assert.Contains("Box1 [WASpriteChange WAMarketItemClick]", o);
			string r = s.Requests;
			Assert.Contains("buydiamond?key=" + Account + "&count=120", r);
			Assert.Contains("goodsId=21&generalPropType=2", r);
			Assert.Contains("buydiamond?key=" + Account + "&count=90", r);
			s.Play(SignIn);
			Assert.Contains("\"generalPropId\":21", s.Requests.Substring(r.Length));
		}
	}

	[Fact]
	public void EveryGrandPrizeOnceThenOnlySmallRewards()
	{
		using (Session s = new Session())
		{
			s.Play(SignIn);
			Api(s, "buydiamond?count=" + (11 * 580 + 30));
			string[] draws = new string[22];
			for (int i = 0; i < 11; i++)
			{
				draws[2 * i] = "tap TimesDraw";
				draws[2 * i + 1] = "wait 5.5";
			}
			s.Play(Then(Then(SignIn, "load LuckyDraw"), draws));
			string r = s.Requests;
			string o = s.Play(Then(SignIn, "load LuckyDraw", "tap LuckDraw", "show LuckScene"));
			foreach (int id in new[] { 21, 22, 23, 24, 25, 26 })
			{
				Assert.Contains("goodsId=" + id + "&generalPropType=2", r);
			}
			foreach (int id in new[] { 11, 12, 13, 14, 15 })
			{
				Assert.Contains("goodsId=" + id + "&generalPropType=1", r);
			}
			string last = o.Substring(o.LastIndexOf("LuckScene ["));
			Assert.Contains("Tip (hidden)", last);
			Assert.Matches("Text \\[UILabel\\] text=\"\\+ \\d+\"", last);
		}
	}

	/// <summary>
	/// Paused at each lesson until its button is tapped, then four swipes beat the dummy and the
	/// pass leads to the Menu (a death there would end at the training's revive menu).
	/// </summary>
	[Fact]
	public void TrainingWaitsForEachTapBeatsTheDummyAndGoesToMenu()
	{
		using (Session s = new Session())
		{
			string o = s.Play(Then(GuestFirst, "scene", "wait 4", "show Main Camera/Training", "show Main Camera/PointOut(Clone)", "wait 2", "show Main Camera/Training",
				"tap Main Camera/Training/ButtonAttack", "wait 1", "show SpearSoldier", "show Main Camera/ReviveMenu", "wait 3", "show Main Camera/Shade", "tap Main Camera/Training/ButtonJump", "wait 3.5",
				"show Main Camera/Shade", "tap Main Camera/Training/ButtonBoom", "wait 4", "show Main Camera/Shade", "tap Main Camera/Training/ButtonJump", "wait 1", "swipe Boss 0 150", "swipe Boss 0 150", "swipe Boss 0 150", "swipe Boss 0 150",
				"show Main Camera/Pass(Clone)", "show GameManager/Life", "wait 3", "scene"));
			Assert.Contains("scene TrainingBase", o);
			string[] training = o.Split("Training [SFTrainingBase] ");
			Assert.Equal(training[1].Substring(0, 12), training[2].Substring(0, 12));
			Assert.Contains("PointOut(Clone) [] pos=(" + training[1].Split("ButtonAttack [BoxCollider2D] pos=(")[1].Split(')')[0] + ")", o);
			Assert.Equal(3, Regex.Matches(o, "Shade \\[\\] pos").Count);
			Assert.Matches("SpearSoldier \\[[^\\n]*pos=\\([\\d.]+, [1-9]", o);
			Assert.Contains("ReviveMenu (hidden) [SFRevieManue]", o);
			Assert.Contains("Pass(Clone) [] pos", o);
			Assert.Contains("Heart0 [] pos", o);
			Assert.EndsWith("scene Menu", o.Trim());
		}
	}
}
