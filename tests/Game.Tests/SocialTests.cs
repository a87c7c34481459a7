// The Menu's social part played through the player: the friends ranking, follow us, diamonds from
// the store, the store test screens, the props list and rock-paper-scissors.
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using OnePF;
using UnityEngine;
using Xunit;

public class SocialTests
{
	static readonly string[] Friends = { "50123002", "50123003", "50123004", "50123005" };

	/// <summary>
	/// Signs the account in once (its first login ends in the cartoon), and gives it and its
	/// friends best scores on the server; the next launch's sign-in reaches the Menu.
	/// </summary>
	static void Ranked(Session s)
	{
		s.Play(Session.SignIn);
		int[] best = { 42000, 17000, 88000, 5000 };
		for (int i = 0; i < Friends.Length; i++)
		{
			s.Api("login?account=", Friends[i]);
			s.Api("gameend?petId=0&score=" + best[i], Friends[i]);
		}
		s.Api("gameend?petId=0&score=30000");
	}

	static void InOrder(string o, params string[] parts)
	{
		int at = 0;
		foreach (string p in parts)
		{
			int i = o.IndexOf(p, at, StringComparison.Ordinal);
			Assert.True(i >= 0, "missing in order: " + p);
			at = i + p.Length;
		}
	}

	[Fact]
	public void FriendsRankingSortsMarksMeAndPagesBothTabs()
	{
		using (Session s = new Session())
		{
			Ranked(s);
			string[] o = s.Account("wait 1", "tap TankButton", "wait 1", "show TankContainer", "show WeiboPanelInfo", "scene", "tap NextPage", "show WeiboPanelInfo/RankRow1", "scene",
				"tap WorldButton", "tap NextPage", "show WorldPanelInfo/RankRow3", "scene", "tap NextPage", "show WorldPanelInfo/RankRow1", "scene",
				"tap LastPage", "tap LastPage", "show WorldPanelInfo/RankRow1", "scene", "tap WeiboButton", "show Ranking", "tap TankBack", "wait 1", "show AttackModebutton").Split("scene Menu");
			// The ranking's container is opened from the main screen, and its way back leads there again.
			Assert.Contains("TankContainer [TweenScale] pos=(0, 0)\n", o[0]);
			Assert.Contains("AttackModebutton [TweenScale] pos=(0, 0)\n", o[5]);
			InOrder(o[0], "Plum Dash", "88000", "Blue Finch", "42000", "RankRow3 [UISprite] sprite=ButtonTouch", "Kite Runner", "30000",
				"RankRow4 [UISprite] sprite=矩形", "Moss Hopper", "17000", "Sun Skipper", "5000", "RankRow6 (hidden)");
			Assert.Contains("Plum Dash", o[1]);
			InOrder(o[2], "sprite=ButtonTouch", "text=\"13\"", "Kite Runner", "30000");
			InOrder(o[3], "text=\"11\"", "Runner11");
			InOrder(o[4], "text=\"1\"", "Runner1\"", "90000");
			InOrder(o[5], "WeiboList [", "Plum Dash", "WorldList (hidden)");
		}
	}

	[Fact]
	public void FollowUsWhenSignedInFollowsAndThanks()
	{
		using (Session s = new Session())
		{
			Ranked(s);
			string o = s.Account("wait 1", "tap TankButton", "wait 1", "tap FollowUS", "show");
			// One thanks on the click, one on the follow's answer.
			Assert.Equal(2, Regex.Matches(o, @"Thanks\(Clone\)").Count);
		}
	}

	[Fact]
	public void GuestCannotPageAndFollowStopsAtTheNativeCall()
	{
		using (Session s = new Session())
		{
			string o = s.Guest("tap TankButton", "wait 1", "tap WorldButton", "tap NextPage", "show WorldPanelInfo/RankRow1", "tap FollowUS", "show", "wait 1", "tap FollowUS", "show");
			InOrder(o, "text=\"1\"", "Runner1\"");
			// The click thanks at once; the sign-in answers on the next frame, and then the iOS follow
			// call is missing here. The next click finds the sign-in and follows through the plug-in.
			string[] taps = o.Split("DllNotFoundException");
			Assert.Equal(2, taps.Length);
			string[] shows = taps[1].Split("Main Camera [");
			Assert.Single(Regex.Matches(shows[1], @"Thanks\(Clone\)"));
			Assert.Equal(2, Regex.Matches(shows[2], @"Thanks\(Clone\)").Count);
		}
	}

	[Fact]
	public void DiamondButtonsReachTheStoreWhichAnswersUnpaid()
	{
		using (Session s = new Session())
		{
			Ranked(s);
			string o = s.Account("wait 1", "tap ShopButton", "wait 1", "tap diamond", "wait 0.5", "tap BuyDiamond60", "tap BuyDiamond300", "wait 1", "show");
			Assert.Contains("purchaseFailedEvent: -1005 User canceled: Sixty_Diamond not paid", o);
			Assert.Contains("purchaseFailedEvent: -1005 User canceled: ThreeHundred_Diamond not paid", o);
			Assert.DoesNotContain("buydiamond", s.Requests);
			Assert.DoesNotContain("PurchaseSucess", o);
			Assert.Single(Regex.Matches(o, @"CallBack\(Clone\)"));
			Assert.Single(Regex.Matches(o, @"EventManager\(Clone\)"));
		}
	}

	/// <summary>
	/// The store stand-in never sells: the test fires its purchase event itself.
	/// </summary>
	static void Paid(string sku)
	{
		FieldInfo e = typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static);
		((Action<Purchase>)e.GetValue(null))(new Purchase { Sku = sku });
	}

	/// <summary>
	/// A paid purchase, which the store stand-in never gives: the test raises it in this process
	/// on the game's own Login scene, after the diamond button's request.
	/// </summary>
	[Fact]
	public void PaidPurchaseCreditsTheDiamondsThroughTheServer()
	{
		using (Session s = new Session())
		{
			try
			{
				s.Api("login?account=", "70000001");
				Environment.SetEnvironmentVariable("GAME_PREFS", s.Prefs);
				PlayerPrefs.Reload();
				Engine.Reset();
				Engine.ResourcesPath = s.Resources;
				Scenes.Register();
				Prefabs.Register();
				Engine.LoadScene("Login");
				Engine.Step();
				MyInfo.MyId = "70000001";
				int before = MyTreasure.mDiamond;
				SFIAPCenter.GetIAPCenter().IAPAskProduct("Sixty_Diamond", 60);
				Paid("Sixty_Diamond");
				Engine.Run(0.5f);
				Assert.Contains("buydiamond?key=70000001&count=" + (before + 60), s.Requests);
				Assert.Equal(before + 60, MyTreasure.mDiamond);
				Assert.NotNull(Engine.Find("PurchaseSucess(Clone)"));
				// A guest's diamonds are kept on the device.
				SFPlayerDataManager.TouristMode();
				SFIAPCenter.GetIAPCenter().IAPAskProduct("Sixty_Diamond", 60);
				Paid("Sixty_Diamond");
				Assert.Equal(before + 120, MyTreasure.mDiamond);
				Assert.Equal(before + 120, PlayerPrefs.GetInt("Diamond"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("GAME_PREFS", null);
				PlayerPrefs.Reload();
				Engine.Reset();
			}
		}
	}

	[Fact]
	public void StoreTestScreenBuysShowsTheAnswerAndGoesBack()
	{
		using (Session s = new Session())
		{
			string o = s.Play("load IabTest", "gui PayForSixtyDiamond", "show", "gui LoadBackLevel", "scene", "gui PayForSixtyDiamond", "tap Buy60");
			Assert.Contains("gui text \"Purchase Failed: User canceled: Sixty_Diamond not paid\"", o);
			// IabTest's handler (no error code) hears the purchase made on its screen, and is unhooked once it is gone.
			Assert.Single(Regex.Matches(o, "purchaseFailedEvent: User canceled: Sixty_Diamond not paid"));
			Assert.Equal(3, Regex.Matches(o, "purchaseFailedEvent: -1005").Count);
			Assert.Contains("scene OpenIAB-demo", o);
		}
	}

	[Fact]
	public void PropsListShowsItsRows()
	{
		using (Session s = new Session())
		{
			string o = s.Guest("tap TankButton", "wait 1", "show PropList");
			InOrder(o, "Prop1 [UILabel PropFuntion] text=\"Magnet\"", "Coin1 [UILabel PropPrice] text=\"500$\"", "Texture1 [UITexture PropTexture] texture=1",
				"text=\"Shield\"", "text=\"800$\"", "texture=2", "text=\"Boom\"", "text=\"1200$\"", "texture=3");
		}
	}

	[Fact]
	public void RockPaperScissorsCountsDownAndJudges()
	{
		using (Session s = new Session())
		{
			string o = s.Play("load RockPaperScissors", "tap MySide/Harmer", "wait 3", "show MySide/MyResult", "wait 4", "show");
			Assert.Contains("MyResult [UILabel] text=\"\"", o);
			int other = int.Parse(Regex.Match(o, "对手出：(-?\\d)").Groups[1].Value);
			string[] mine = { "Lost", "Win", "Draw" }, theirs = { "Win", "Lost", "Draw" };
			Assert.Contains("MyResult [UILabel] text=\"" + mine[other + 1] + "\"", o);
			Assert.Contains("OtherResult [UILabel] text=\"" + theirs[other + 1] + "\"", o);
			Assert.Contains("OtherSquare [] pos=(" + other * 3 + ", 2)", o);
		}
	}
}
