// Starting the game: guest login (first and later launch) and account login against the server.
using Xunit;

public class StartTests
{
	[Fact]
	public void GuestFirstLaunchShowsTipThenSeedsAndGoesToTraining()
	{
		using (Session s = new Session())
		{
			string o = s.Play("tap Guest", "show Guest", "tap Guest/Return", "show Guest", "tap Guest", "tap Guest/Tip", "wait 1", "scene", "prefs");
			// Each "show Guest" starts a new part: part 1 follows the first tap, with the tip
			// shown, and part 2 follows Return, with the tip hidden again.
			string[] shows = o.Split("Guest [");
			Assert.DoesNotContain("Tip [BoxCollider2D AudioSource SFScaleToShow] (hidden)", shows[1]);
			Assert.Contains("Tip (hidden)", shows[2]);
			Assert.Contains("scene TrainingBase", o);
			// The prefs dump holds the values the first guest launch seeds.
			Assert.Contains("Coin = 30000", o);
			Assert.Contains("Diamond = 19", o);
			Assert.Contains("Heart = 5", o);
			Assert.Contains("FirstTime = No", o);
		}
	}

	[Fact]
	public void GuestLaterLaunchGoesStraightToMenu()
	{
		using (Session s = new Session())
		{
			// Guest seeds the device in its own launch first, so this launch reaches the Menu.
			string o = s.Guest("scene", "show coinnum", "show heartnum");
			Assert.Contains("scene Menu", o);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"30000\"", o);
			Assert.Contains("heartnum [UILabel mTreasure] text=\"5\"", o);
		}
	}

	[Fact]
	public void AccountLoginNewThenKnown()
	{
		using (Session s = new Session())
		{
			string first = s.Play(Session.Then(Session.SignIn, "scene", "wait 4", "scene"));
			Assert.Contains("scene Catoon", first);
			// The final "scene" runs after the wait, so the output ends with the cartoon's next
			// scene.
			Assert.EndsWith("scene TrainingBase", first.Trim());
			// The first login is now in the request log, so Account plays one launch only.
			string later = s.Account("scene", "show coinnum", "show diamnum");
			Assert.Contains("scene Menu", later);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"30000\"", later);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"280\"", later);
			Assert.Contains("getfriendscore", s.Requests);
		}
	}

	[Fact]
	public void AccountLoginWithServerDownShowsBusyTipThenSignsInOnceItIsBack()
	{
		using (Session s = new Session(false))
		{
			// Everything before "server up" plays against the stopped server; then it restarts on
			// the same port, so the second tap can reach it.
			string o = s.Play("tap SignInWeibo", "wait 0.5", "scene", "show", "server up", "tap SignInWeibo", "wait 2", "scene");
			Assert.Contains("scene Login", o);
			Assert.Contains("ServerBusy(Clone)", o);
			Assert.EndsWith("scene Catoon", o.Trim());
		}
	}
}
