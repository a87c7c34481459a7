// The Menu: choosing and buying heroes, pets, vehicles, outfits, weapons and armour, the hero
// upgrade, feeding a pet, the supply shop, the daily reward, the hearts and the panels, played by
// a guest and by a signed-in account.
using Xunit;

/// <summary>
/// Each test opens its own Session in a using block, so its state ends with the test. Commands are
/// plain text lines. The assertions match substrings of the text a Guest or Account call returns,
/// of s.Requests, or of the saved values listed by the "prefs" command.
/// </summary>
public class MenuTests
{
	static string Buy(string box, string confirm = "ConfirmButton")
	{
		// Returns one string holding three commands: tap the box's Buy child, tap the confirm
		// button, then wait half a second. For example, Buy("FoodGrid/Box1") gives "tap
		// FoodGrid/Box1/Buy\ntap ConfirmButton\nwait 0.5". Pass "DiamondButton" as confirm to pay
		// with diamonds. Because the result holds newlines, it goes through Lines before it is
		// played.
		return "tap " + box + "/Buy\ntap " + confirm + "\nwait 0.5";
	}

	static string[] Lines(params string[] commands)
	{
		// Joins the commands with "\n" and splits them again, so each Buy string becomes three
		// separate entries: Lines("tap A", Buy("B")) yields four commands. Single-line commands
		// pass through unchanged. With no arguments, the result is one empty string.
		return string.Join("\n", commands).Split('\n');
	}

	[Fact]
	public void GuestChoosesPetAndItComesBack()
	{
		using (Session s = new Session())
		{
			// The first launch buys the first two pets with coins. The two prefs edits after it
			// only change the device's saved values, which the next Guest call starts from.
			s.Guest(Lines("tap PetButton", "wait 1", Buy("PetMarket/Box1"), Buy("PetMarket/Box2"), "tap PetMarket/Box1", "wait 0.5"));
			// A run has left the Cat hungry; fed with coins and diamonds, then unchosen.
			Pref(s, "strings", "PetSpiritList", "40,100,100,100,100,100");
			Pref(s, "strings", "PetExperienceList", "0,0,0,0,0,0");
			string o = s.Guest(Lines("tap PetButton", "wait 1", "show Info", "show PetScrollView/Checkmark", "prefs", "tap PetMarket/Box1/Buy", "wait 1",
				Buy("FoodGrid/Box1"), Buy("FoodGrid/Box3", "DiamondButton"), "tap PetMarket/Box1"));
			Assert.Contains("TitleName [UILabel] text=\"Cat\"", o);
			Assert.Contains("Checkmark [] pos=(-3.5, 0.5)", o);
			Assert.Contains("local_Pet_ID = 1", o);
			string later = s.Guest("show coinnum", "show diamnum", "tap PetButton", "wait 1", "show PetMarket/Box1/Spirit", "show PetScrollView/Checkmark");
			// Diamonds fall from the guest's 19 by the 5 the third food costs: 19 − 5 = 14. The
			// same food takes an account from 280 to 275.
			Assert.Contains("coinnum [UILabel mTreasure] text=\"21500\"", later);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"14\"", later);
			Assert.Contains("SpiritLabel [UILabel] text=\"100/100\"", later);
			Assert.Contains("Checkmark (hidden)", later);
		}
	}

	[Fact]
	public void AccountChoosesWeaponAndArmourAndTheyComeBack()
	{
		using (Session s = new Session())
		{
			s.Play(Session.SignIn);
			foreach (string prop in new[] { "21&generalPropType=2", "23&generalPropType=2", "11&generalPropType=1" })
			{
				// Props 21 and 23 have generalPropType 2 (weapons), and prop 11 has type 1
				// (armour). They are bought straight on the server, so the Menu sees them as
				// owned.
				s.Api("buy?type=generalProp&payType=gold&surplus=30000&count=1&goodsId=" + prop);
			}
			string first = s.Account("tap EquipButton", "wait 1", "tap WeaponFrame", "wait 1", "tap WeaponGrid/HGrid1/Box2", "show WAIntroduction",
				"tap ArmorFrame", "wait 1", "tap ArmorGrid/HGrid1/Box1", "prefs");
			Assert.Contains("text=\"Every hit adds 2 energy; every 50th hit heals one life.\"", first);
			// Account prefs are keyed with the account number as a prefix. The assertions pair
			// prop 23 with WeaponID 3 and prop 11 with ArmorID 1.
			Assert.Contains("50123001WeaponID = 3", first);
			Assert.Contains("50123001ArmorID = 1", first);
			string later = s.Account("tap EquipButton", "wait 1", "tap WeaponFrame", "wait 1", "show WeaponScrollView/Checkmark", "show WAIntroduction");
			Assert.Contains("Checkmark [] pos=(2.5, 0.5)", later);
			Assert.Contains("every 50th hit", later);
			// Choosing an item also sends the prop id, its type and the hero it is put on.
			Assert.Contains("{\"generalPropId\":23,\"type\":2,\"generalId\":1}", s.Requests);
			Assert.Contains("{\"generalPropId\":11,\"type\":1,\"generalId\":1}", s.Requests);
		}
	}

	[Fact]
	public void AccountBuysOutfitWithDiamondsAndHeroWithCoins()
	{
		using (Session s = new Session())
		{
			string o = s.Account(Lines("tap ChaButton", "wait 1", "tap ClothButton", "wait 1", Buy("ClothMarket/Box2", "DiamondButton"),
				"show ClothMarket/Box2/Buy/Price", "show PurchaseSucess(Clone)", "tap ClothMarket/Box2", Buy("CharacterMarket/Box2"),
				"show CharacterMarket/Box2/Buy/Price", "show coinnum", "show diamnum", "prefs"));
			Assert.Contains("Price [UILabel] text=\"OWN\"", o);
			Assert.Contains("PurchaseSucess(Clone) [", o);
			Assert.Contains("Price [UILabel] text=\"Upgrade\"", o);
			// The second hero costs coins: 30000 − 20000 = 10000. The outfit costs diamonds: 280 −
			// 50 = 230.
			Assert.Contains("coinnum [UILabel mTreasure] text=\"10000\"", o);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"230\"", o);
			// The bought hero is chosen and wears its own outfit: the one chosen for the first is not carried over.
			Assert.Contains("50123001ChoseHeroID = 2", o);
			Assert.Contains("50123001ClothID = 1", o);
			string later = s.Account("show coinnum", "show diamnum", "tap ChaButton", "wait 1", "show CharacterMarket/Box2/Buy/Price");
			Assert.Contains("coinnum [UILabel mTreasure] text=\"10000\"", later);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"230\"", later);
			Assert.Contains("text=\"Upgrade\"", later);
			// The outfit purchase reaches the server with generalPropType 0.
			Assert.Contains("goodsId=411&generalPropType=0", s.Requests);
		}
	}

	[Fact]
	public void GuestBuysVehicleAndHeroThenUpgradesTheFirstHero()
	{
		using (Session s = new Session())
		{
			string o = s.Guest(Lines("tap VehicleButton", "wait 1", Buy("VehicleMarket/Box1"), "show VehicleMarket/Box1/Buy/Price", "tap MarketBack", "wait 1",
				"tap ChaButton", "wait 1", Buy("CharacterMarket/Box2"), "prefs"));
			Assert.Contains("Price [UILabel] text=\"OWN\"", o);
			Assert.Contains("AirList = 1", o);
			Assert.Contains("HeroList = 2", o);
			// The guest starts with 30000 coins and spends 6000 on the vehicle and 20000 on the
			// hero: 30000 − 6000 − 20000 = 4000.
			Assert.Contains("Coin = 4000", o);
			// What the guest owns, and chose by buying it, comes back from the device (SFLocalBase) on
			// the next launch; the vehicle is unchosen there, and stays so.
			string later = s.Guest("tap VehicleButton", "wait 1", "show VehicleMarket/Box1/Buy/Price", "show VehScrollView/Checkmark", "tap VehicleMarket/Box1",
				"tap MarketBack", "wait 1", "tap ChaButton", "wait 1", "show CharacterMarket/Box2/Buy/Price", "show ChaScrollView/Checkmark",
				"tap CharacterMarket/Box1/Buy", "show LV", "tap RaisePanel/RaiseButton", "show LV", "show RaisePanel/RaiseButton/Price", "show coinnum", "prefs");
			Assert.Contains("Price [UILabel] text=\"OWN\"", later);
			Assert.Contains("Price [UILabel] text=\"Upgrade\"", later);
			Assert.Contains("LV [UILabel] text=\"LV.0\"", later);
			Assert.Contains("LV [UILabel] text=\"LV.1\"", later);
			Assert.Contains("Price [UILabel] text=\"800\"", later);
			// The first upgrade, from LV.0 to LV.1, costs 200: 4000 − 200 = 3800. The button then
			// shows 800 for the next level.
			Assert.Contains("coinnum [UILabel mTreasure] text=\"3800\"", later);
			// One level per hero, comma-separated. Only the first hero has been raised.
			Assert.Contains("HeroLevelList = 1,0,0", later);
			Assert.Contains("Checkmark [] pos=(-3.5, -1.5)", later);
			Assert.Contains("Checkmark [] pos=(-1.5, 2.5)", later);
			Assert.Contains("Checkmark (hidden)", s.Guest("tap VehicleButton", "wait 1", "show VehScrollView/Checkmark"));
		}
	}

	[Fact]
	public void AccountUpgradeIsSentToTheServer()
	{
		using (Session s = new Session())
		{
			string o = s.Account("tap ChaButton", "wait 1", "tap CharacterMarket/Box1/Buy", "tap RaisePanel/RaiseButton", "show LV", "show coinnum");
			Assert.Contains("LV [UILabel] text=\"LV.1\"", o);
			Assert.Contains("text=\"29800\"", o);
			// The request log shows each call's response after "->". errno 0 is the reply checked
			// here.
			Assert.Contains("generallevelup?key=50123001&generalId=1&cost=200&type=gold -> {\"errno\":0", s.Requests);
		}
	}

	[Fact]
	public void AccountFeedsPetWithCoinsThenDiamonds()
	{
		using (Session s = new Session())
		{
			s.Account(Lines("tap PetButton", "wait 1", Buy("PetMarket/Box1")));
			// Setting petPower to 40 on the server is what makes the label read 40/100 at the next
			// sign-in.
			s.Api("gameend?petId=1&petExperience=0&petPower=40&score=0");
			string o = s.Account(Lines("tap PetButton", "wait 1", "show PetScrollView/Checkmark", "show PetMarket/Box1/Spirit", "tap PetMarket/Box1/Buy", "wait 1",
				Buy("FoodGrid/Box1"), "show PetMarket/Box1/Spirit", "show coinnum", Buy("FoodGrid/Box3", "DiamondButton"), "show PetMarket/Box1/Spirit", "wait 1", "show FoodContainer"));
			Assert.Contains("SpiritLabel [UILabel] text=\"40/100\"", o);
			Assert.Contains("SpiritLabel [UILabel] text=\"60/100\"", o);
			// 30000 − 3000 for the pet − 500 for the first food = 26500.
			Assert.Contains("coinnum [UILabel mTreasure] text=\"26500\"", o);
			Assert.Contains("SpiritLabel [UILabel] text=\"100/100\"", o);
			Assert.Contains("FoodContainer (hidden)", o);
			// The power sent, 60, matches the spirit shown after the coin food.
			Assert.Contains("addpetpower?key=50123001&petId=1&power=60", s.Requests);
			// The bought pet is chosen; what the feeding spent and gave is on the server at the next sign-in.
			Assert.Contains("Checkmark [] pos=(-3.5, 0.5)", o);
			string later = s.Account("show coinnum", "show diamnum", "tap PetButton", "wait 1", "show PetMarket/Box1/Spirit");
			Assert.Contains("coinnum [UILabel mTreasure] text=\"26500\"", later);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"275\"", later);
			Assert.Contains("SpiritLabel [UILabel] text=\"100/100\"", later);
		}
	}

	[Fact]
	public void SupplyShopSellsHeartsForDiamonds()
	{
		using (Session s = new Session())
		{
			// 5D8 is the hearts pack. It adds five hearts to the starting five for 8 diamonds, so
			// the guest's diamonds go 19 − 8 = 11.
			string o = s.Guest("tap ShopButton", "wait 1", "tap heart", "wait 0.5", "show SupplyContainer/Title", "tap 5D8", "tap DiamondButton", "prefs");
			Assert.Contains("text=\"Peach Store\"", o);
			Assert.Contains("Heart = 10", o);
			Assert.Contains("Diamond = 11", o);
			// A guest's coins bought with diamonds add to the purse, on the next launch too.
			Pref(s, "ints", "Diamond", 30);
			// With Diamond set to 30, 20000D30 can be paid for. It adds 20000 coins to the guest's
			// 30000, giving 50000.
			s.Guest("tap ShopButton", "wait 1", "tap coin", "wait 0.5", "tap 20000D30", "tap DiamondButton");
			Assert.Contains("coinnum [UILabel mTreasure] text=\"50000\"", s.Guest("show coinnum"));
			s.Account("tap ShopButton", "wait 1", "tap heart", "wait 0.5", "tap 5D8", "tap DiamondButton", "wait 0.5");
			string later = s.Account("show diamnum", "show heartnum");
			// Same pack for the account: 280 − 8 = 272 diamonds and 5 + 5 = 10 hearts.
			Assert.Contains("diamnum [UILabel mTreasure] text=\"272\"", later);
			Assert.Contains("heartnum [UILabel mTreasure] text=\"10\"", later);
		}
	}

	[Fact]
	public void NotEnoughDiamondsLeadsToTheDiamondShop()
	{
		using (Session s = new Session())
		{
			// The outfit costs more than the guest's 19 diamonds, so the purchase opens the "not
			// enough" dialog instead of buying. The later shop purchase with DiamondButton fails
			// the same way.
			string o = s.Guest(Lines("tap ChaButton", "wait 1", "tap ClothButton", "wait 1", "show ClothMarket", Buy("ClothMarket/Box2", "DiamondButton"), "show SupplyLabel",
				"tap ConnConfirmButton", "wait 1", "show SupplyContainer", "show MarketContainer", "show diamnum", "tap BuyDiamond60", "tap BuyDiamond300",
				"tap SupplyBack", "wait 1", "show MarketContainer", "tap MarketBack", "wait 1", "show AttackModebutton",
				"tap ShopButton", "wait 1", "tap coin", "wait 0.5", "tap 20000D30", "tap DiamondButton", "wait 0.5", "tap ConnConfirmButton", "wait 1", "show SupplyContainer"));
			Assert.DoesNotContain("Exception", o);
			// The outfits are shown: their boxes stand apart.
			Assert.Contains("Box2 [UISprite SpriteChange MarketItemClick GetClothPanelInfo] sprite= pos=(-2, -4)", o);
			Assert.Contains("text=\"Diamonds are not enough,would you like to buy some?\"", o);
			Assert.Contains("HeartView (hidden)", o);
			Assert.Contains("  DiamondView [] pos=(0, 0)\n    BuyDiamond60 [BoxCollider2D AudioSource SFIAPButton] pos=(-2, 0)", o);
			Assert.Contains("MarketContainer (hidden)", o);
			Assert.Contains("text=\"19\"", o);
			// Each diamond pack tap ends in a cancelled payment, so the count stays at 19.
			Assert.Contains("purchaseFailedEvent: -1005 User canceled: Sixty_Diamond not paid", o);
			Assert.Contains("purchaseFailedEvent: -1005 User canceled: ThreeHundred_Diamond not paid", o);
			// Back from the shop to the market, and from the market to the main screen.
			Assert.Contains("MarketContainer [TweenScale MarketInstance] pos=(0, 0)\n", o);
			Assert.Contains("AttackModebutton [TweenScale] pos=(0, 0)\n", o);
			// Short of diamonds inside the shop, the yes button turns the shop to its diamonds.
			string[] shop = o.Split("SupplyContainer [");
			Assert.Contains("  CoinView (hidden)", shop[2]);
			Assert.Contains("  DiamondView []", shop[2]);
		}
	}

	[Fact]
	public void DailyRewardIsTakenOnceADay()
	{
		using (Session s = new Session())
		{
			// Taking the first day's reward adds 2500 to the guest's 30000 coins and moves Times
			// to 2.
			string o = s.Guest("show cell1", "tap GetButton", "show LoginReward", "prefs");
			Assert.Contains("cell1 [UITexture] texture=CellChange", o);
			Assert.Contains("UI (hidden)", o);
			Assert.Contains("Coin = 32500", o);
			Assert.Contains("Times = 2", o);
			// A second launch on the same day does not show the reward window.
			Assert.Contains("UI (hidden)", s.Guest("show LoginReward"));
			// Back a month later on the same day number: the streak starts again.
			System.DateTime monthAgo = System.DateTime.Today.AddMonths(-1);
			// These keys are the guest's saved date of the last reward. Setting all three to a
			// month ago makes the saved day number equal today's while the month differs.
			Pref(s, "ints", "168168122Day", monthAgo.Day);
			Pref(s, "ints", "168168122Month", monthAgo.Month);
			Pref(s, "ints", "168168122Year", monthAgo.Year);
			Assert.Contains("cell1 [UITexture] texture=CellChange", s.Guest("show cell1"));
		}
	}

	[Fact]
	public void AccountsDiamondDayRewardIsSentOnce()
	{
		using (Session s = new Session())
		{
			s.Account("tap GetButton");
			System.DateTime yesterday = System.DateTime.Today.AddDays(-1);
			// Account date keys carry the account number as a prefix. Setting them to yesterday
			// makes this launch the second reward day.
			Pref(s, "ints", Session.Me + "Day", yesterday.Day);
			Pref(s, "ints", Session.Me + "Month", yesterday.Month);
			Pref(s, "ints", Session.Me + "Year", yesterday.Year);
			string o = s.Account("show cell2", "tap GetButton", "wait 0.5", "show diamnum");
			Assert.Contains("cell2 [UITexture] texture=CellChange", o);
			Assert.Contains("diamnum [UILabel mTreasure] text=\"298\"", o);
			// The count sent is the new total, not the increase: 298 is the amount shown.
			Assert.Contains("buydiamond?key=" + Session.Me + "&count=298 ", s.Requests);
		}
	}

	[Fact]
	public void StartSpendsHeartsUntilNoneAreLeftThenTheyComeBack()
	{
		using (Session s = new Session())
		{
			// Six starts. Each of the first five spends a heart and loads Scene. The sixth, with
			// no hearts, stays on the Menu and offers the shop.
			string o = s.Guest(Lines("tap StartButton", "wait 1", "scene", "prefs", "load Menu", "tap StartButton", "wait 1", "load Menu", "tap StartButton", "wait 1",
				"load Menu", "tap StartButton", "wait 1", "load Menu", "tap StartButton", "wait 1", "load Menu", "tap StartButton", "wait 1",
				"scene", "show heartnum", "show SupplyLabel", "show HeartTimer"));
			Assert.Contains("scene Scene", o);
			Assert.Contains("Heart = 4", o);
			Assert.Contains("scene Menu", o);
			Assert.Contains("heartnum [UILabel mTreasure] text=\"0\"", o);
			Assert.Contains("text=\"No enough peach,go to the shop?\"", o);
			// The pattern bounds the countdown between 01:00 and 02:59.
			Assert.Matches("HeartTimer \\[UILabel\\] text=\"0[12]:[0-5][0-9]\"", o);
			// Away 100 s: a refused start keeps the countdown.
			Away(s, 100);
			// After 100 s away, less than 30 s of the countdown remains.
			Assert.Matches("HeartTimer \\[UILabel\\] text=\"00:[0-2][0-9]\"", s.Guest("tap StartButton", "wait 1", "show HeartTimer"));
			// Away 250 s: two hearts are back and the next is counted down; away long: five, and no countdown.
			Away(s, 250);
			o = s.Guest("show heartnum", "show HeartTimer");
			Assert.Contains("heartnum [UILabel mTreasure] text=\"2\"", o);
			Assert.Matches("HeartTimer \\[UILabel\\] text=\"0[12]:[0-5][0-9]\"", o);
			Away(s, 1000);
			o = s.Guest("show heartnum", "show HeartTimer");
			Assert.Contains("heartnum [UILabel mTreasure] text=\"5\"", o);
			Assert.Contains("HeartTimer [UILabel] text=\"\"", o);
		}
	}

	/// <summary>
	/// Moves the guest's saved heart time back, as if the device had been away that long.
	/// </summary>
	static void Away(Session s, long seconds)
	{
		long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// Each call overwrites the saved time relative to now, so calls do not add up: Away(s,
		// 250) means 250 s before this moment, whatever an earlier call stored.
		Pref(s, "strings", "m_WantGameTime", (now - seconds).ToString());
	}

	/// <summary>
	/// Sets one of the device's saved values, as an earlier day's play would have left it.
	/// </summary>
	static void Pref(Session s, string kind, string key, System.Text.Json.Nodes.JsonNode value)
	{
		// The whole prefs file is read, edited and written back. kind names a section such as
		// "ints" or "strings", and that section must exist or the indexer on null throws. An int
		// or a string turns into a JsonNode when passed as value.
		System.Text.Json.Nodes.JsonNode prefs = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(s.Prefs));
		prefs[kind][key] = value;
		System.IO.File.WriteAllText(s.Prefs, prefs.ToJsonString());
	}

	[Fact]
	public void PanelsOpenAndClose()
	{
		using (Session s = new Session())
		{
			string o = s.Guest("tap ChaButton", "wait 1", "show AttackModebutton", "show ChaButton/New", "tap CharacterMarket/Box3", "show TitleName",
				"tap CharacterMarket/Box2/Buy", "wait 0.5", "show CoinConfirmWin", "tap CancelButton", "wait 0.5", "show CoinConfirmWin",
				"tap MarketBack", "wait 1", "show AttackModebutton", "show MarketContainer");
			// Index 1 is the text after the first print of AttackModebutton, taken while the
			// market is open. Index 2 is the text after the second print, taken after MarketBack.
			string[] shows = o.Split("AttackModebutton");
			Assert.Contains(" (hidden) [TweenScale]", shows[1]);
			Assert.Contains("New (hidden)", o);
			Assert.Contains("TitleName [UILabel] text=\"Zhang Fei\"", o);
			Assert.Contains("CoinConfirmWin [TweenScale]", o);
			Assert.Contains("CoinConfirmWin (hidden)", o);
			// A visible object prints its components straight after the name, with no "(hidden)".
			Assert.StartsWith(" [TweenScale]", shows[2]);
			Assert.Contains("MarketContainer (hidden)", o);
		}
	}

	[Fact]
	public void PrizeFromTheLuckyDrawIsMarkedNew()
	{
		using (Session s = new Session())
		{
			s.Play(Session.SignIn);
			// Gives the account 700 diamonds on the server (the count is the total) so it can pay
			// for the draw.
			s.Api("buydiamond?count=700");
			string o = s.Account("load LuckyDraw", "tap TimesDraw", "wait 5.5", "tap BackToMenu", "wait 2", "show NewMarks", "show ChaButton/New",
				"tap EquipButton", "wait 1", "tap WeaponFrame", "wait 1", "show WeaponGrid");
			// After the draw, the weapon mark is shown while the armour mark and the hero button's
			// mark stay hidden.
			Assert.Contains("  WepNew []", o);
			Assert.Contains("ArmNew (hidden)", o);
			Assert.Contains("New (hidden)", o);
			Assert.Contains("    Box1 [WASpriteChange WAMarketItemClick]", o);
		}
	}
}
