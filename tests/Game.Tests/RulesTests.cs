// Rules the Start, Menu and Social jobs rest on: what a known account gets back from the server at
// login, the coins check before a purchase or an upgrade, the friends ranking's fallback scores,
// and a guest's and an account's goods kept apart on one device.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// SetWhenLogin: the server's hero levels, pets (experience and spirit) and props (vehicle,
	/// outfit) come back owned; a hero at level 10 is at the top, and a pet with spirit 10 or less
	/// is shown hungry.
	/// </summary>
	[Fact]
	public void KnownAccountGetsItsServerSideLoadoutBack()
	{
		using (Session s = new Session())
		{
			s.Play(Session.SignIn);
			for (int i = 0; i < 10; i++)
			{
				s.Api("generallevelup?generalId=1&cost=0&type=gold");
			}
			s.Api("buy?type=pet&payType=gold&surplus=30000&goodsId=3");
			s.Api("gameend?petId=3&petExperience=600&petPower=10&score=0");
			foreach (string prop in new[] { "31&generalPropType=3", "411&generalPropType=0" })
			{
				s.Api("buy?type=generalProp&payType=gold&surplus=30000&goodsId=" + prop);
			}
			string r = s.Requests;
			string o = s.Account("tap ChaButton", "wait 1", "tap ClothButton", "wait 1", "show ClothMarket/Box2/Buy/Price", "tap MarketBack", "wait 1",
				"tap VehicleButton", "wait 1", "show VehicleMarket/Box1/Buy/Price", "tap MarketBack", "wait 1",
				"tap PetButton", "wait 1", "show PetMarket/Box3/Spirit", "tap PetMarket/Box3", "tap MarketBack", "wait 1", "show Loadout/PetPic",
				"tap ChaButton", "wait 1", "tap CharacterMarket/Box1/Buy", "tap RaisePanel/RaiseButton", "show LV", "show RaisePanel/RaiseButton", "show coinnum");
			Assert.Equal(2, Regex.Matches(o, "Price \\[UILabel\\] text=\"OWN\"").Count);
			// Experience 600 is the pet's stage 1, which lifts its spirit cap to 110.
			Assert.Contains("SpiritLabel [UILabel] text=\"10/110\"", o);
			Assert.Contains("PetPic [UITexture] texture=2", o);
			Assert.Contains("LV [UILabel] text=\"LV.10\"", o);
			Assert.Contains("Price [UILabel] text=\"MAX\"", o);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"30000\"", o);
			Assert.DoesNotContain("generallevelup", s.Requests.Substring(r.Length));
		}
	}

	/// <summary>
	/// ConfirmBuy and RaisePanelButton: short of coins, nothing is spent or sent; the confirm
	/// window asks for coins and leads to the coin shop.
	/// </summary>
	[Fact]
	public void ShortOfCoinsThePurchaseAndUpgradeOfferTheCoinShop()
	{
		using (Session s = new Session())
		{
			s.Play(Session.SignIn);
			s.Api("buy?type=gold&payType=gold&surplus=100&count=100&goodsId=1");
			string buy = s.Account("tap PetButton", "wait 1", "tap PetMarket/Box1/Buy", "tap ConfirmButton", "wait 0.5", "show SupplyLabel",
				"tap ConnConfirmButton", "wait 1", "show SupplyContainer", "show coinnum");
			string raise = s.Account("tap ChaButton", "wait 1", "tap CharacterMarket/Box1/Buy", "tap RaisePanel/RaiseButton", "wait 0.5", "show SupplyLabel", "show LV");
			foreach (string o in new[] { buy, raise })
			{
				Assert.Contains("text=\"Coins are not enough,would you like to buy some?\"", o);
			}
			Assert.Contains("HeartView (hidden)", buy);
			Assert.Contains("  CoinView []", buy);
			Assert.Contains("DiamondView (hidden)", buy);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"100\"", buy);
			Assert.Contains("LV [UILabel] text=\"LV.0\"", raise);
			Assert.DoesNotContain("type=pet", s.Requests);
			Assert.DoesNotContain("generallevelup", s.Requests);
		}
	}

	/// <summary>
	/// MyInfo.SetMyFriendsScore (the server's friend scores, before TankInit ranks them): a friend
	/// the server has no score for gets a stand-in from 10000 to 49999; the ranking still runs
	/// from the highest score down.
	/// </summary>
	[Fact]
	public void FriendsWithoutAScoreAreRankedWithAStandInOne()
	{
		using (Session s = new Session())
		{
			s.Play(Session.SignIn);
			s.Api("login?account=", "50123004");
			s.Api("gameend?petId=0&score=88000", "50123004");
			string o = s.Account("wait 1", "show WeiboPanelInfo");
			MatchCollection rows = Regex.Matches(o, "Name \\[UILabel CheckMyName\\] text=\"([^\"]+)\"[^\\n]*\\n\\s*Score \\[UILabel\\] text=\"(\\d+)\"");
			string[] names = rows.Select(m => m.Groups[1].Value).ToArray();
			int[] scores = rows.Select(m => int.Parse(m.Groups[2].Value)).ToArray();
			Assert.Equal(new[] { "Plum Dash", "Kite Runner" }, new[] { names[0], names[4] });
			Assert.Equal(new[] { 88000, 0 }, new[] { scores[0], scores[4] });
			Assert.All(scores.Skip(1).Take(3), v => Assert.InRange(v, 10000, 49999));
			Assert.Equal(scores.OrderByDescending(v => v), scores);
			Assert.Contains("RankRow5 [UISprite] sprite=ButtonTouch", o);
		}
	}

	/// <summary>
	/// One device, two purses: a guest's coins and goods are kept on the device (SFLocalBase), an
	/// account's on the server (SetWhenLogin), and neither sees the other's.
	/// </summary>
	[Fact]
	public void GuestAndAccountOnOneDeviceKeepTheirOwnGoods()
	{
		using (Session s = new Session())
		{
			s.Guest("tap VehicleButton", "wait 1", "tap VehicleMarket/Box1/Buy", "tap ConfirmButton", "wait 0.5");
			string account = s.Account("show coinnum", "tap VehicleButton", "wait 1", "show VehicleMarket/Box1/Buy/Price", "tap MarketBack", "wait 1",
				"tap PetButton", "wait 1", "tap PetMarket/Box1/Buy", "tap ConfirmButton", "wait 0.5", "show coinnum");
			string guest = s.Guest("show coinnum", "tap PetButton", "wait 1", "show PetMarket/Box1/Buy/Price", "tap MarketBack", "wait 1",
				"tap VehicleButton", "wait 1", "show VehicleMarket/Box1/Buy/Price");
			Assert.Contains("coinnum [UILabel mTreasure] text=\"30000\"", account);
			Assert.Contains("Price [UILabel] text=\"6000\"", account);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"27000\"", account);
			Assert.Contains("coinnum [UILabel mTreasure] text=\"24000\"", guest);
			Assert.Contains("Price [UILabel] text=\"3000\"", guest);
			Assert.Contains("Price [UILabel] text=\"OWN\"", guest);
			Assert.Contains("type=pet&key=" + Session.Me, s.Requests);
			Assert.DoesNotContain("goodsId=31", s.Requests);
		}
	}
}
