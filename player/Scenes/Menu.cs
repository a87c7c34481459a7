// The Menu scene: balances and the heart countdown, the main screen (start, market, equipment, shop
// and ranking buttons, the loadout pictures, the 'new' marks), the hero/pet/vehicle/outfit market, the
// weapon and armour market, the supply shop, the buy, not-enough and upgrade dialogs, the food
// window and the daily reward. Containers are shown by scale (1 open, 0 closed), as NGUI does.
using UnityEngine;

public static partial class Scenes
{
	static GameObject empty, tankButton, attack, market, equip, supply, tank;

	static void Menu()
	{
		Build.Camera();
		foreach (string n in new[] { "coinnum", "diamnum", "heartnum" })
		{
			Build.Label(n, null).gameObject.AddComponent<mTreasure>();
		}
		Build.Label("HeartTimer", null);
		empty = Tweened<TweenScale>(Tweened<TweenPosition>(Build.Obj("EmptyObject")));
		attack = Tweened<TweenScale>(Build.Obj("AttackModebutton"));
		market = Tweened<TweenScale>(Build.Obj("MarketContainer"));
		equip = Tweened<TweenScale>(Build.Obj("EquipContainer"));
		supply = Tweened<TweenScale>(Build.Obj("SupplyContainer"));
		tank = Tweened<TweenScale>(Build.Obj("TankContainer"));
		MainScreen();
		Market();
		Equipment();
		Supply();
		Dialogs();
		Food();
		GameObject reward = Build.Obj("LoginReward");
		GameObject ui = Build.Obj("UI", reward);
		for (int i = 1; i <= 7; i++)
		{
			Build.Texture("cell" + i, ui);
		}
		Build.Obj("GetButton", ui).AddComponent<GetReward>();
		ui.SetActive(false);
		reward.AddComponent<SFLoginReward>();
		MenuSocial();
		// Closed last: a child made under a container of scale 0 would get scale 0 too.
		foreach (GameObject c in new[] { market, equip, supply, tank, GameObject.Find("ClothScrollView") })
		{
			c.transform.localScale = Vector3.zero;
		}
		GameObject.Find("FoodContainer").transform.localScale = Vector3.zero;
		// Last, so that every object it looks up has woken and is still shown.
		GameObject manager = Build.Obj("MenuManager");
		manager.AddComponent<FindMyObject>();
		Dialog(manager);
	}

	/// <summary>
	/// The start button, the buttons that open the market lists, the equipment and the shop, the
	/// loadout pictures and the 'new' marks.
	/// </summary>
	static void MainScreen()
	{
		// The ranking's button, right of x = 1, where the lists' buttons leave it in place.
		tankButton = Tweened<TweenPosition>(Nav("TankButton", attack, 6, 3, tank));
		tankButton.GetComponent<TweenFrom>().TankButton = tankButton;
		Build.Obj("StartButton", attack, 0, -3).AddComponent<StartGame>();
		GameObject[] marks = new GameObject[5];
		string[] lists = { "ChaButton", "PetButton", "VehicleButton" };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Nav(lists[i], attack, -4 + 2 * i, 3, market);
			b.AddComponent<AttackButtonClick>()._MarketInstance = market;
			marks[i] = Build.Obj("New", b);
		}
		attack.transform.FindChild("ChaButton").gameObject.AddComponent<RefreshAnim>();
		Nav("EquipButton", attack, 2, 3, equip);
		SupplyScaleChange shop = Nav("ShopButton", attack, 4, 3, null).AddComponent<SupplyScaleChange>();
		shop.SupplyContain = supply.transform;
		shop.To = Vector3.one;
		shop.mDuration = 0.3f;
		GameObject loadout = Build.Obj("Loadout", attack);
		foreach (string n in new[] { "CharacterPic", "PetPic", "VehPic", "WepPic", "ArmPic" })
		{
			Build.Texture(n, loadout);
		}
		loadout.AddComponent<StaticPic>();
		loadout.AddComponent<ShowCharacter>().ChaPic = loadout.transform.FindChild("CharacterPic");
		// The player's best, which ShowCharacter shows again when the loadout is tapped.
		Build.Label("MyScore", attack).gameObject.AddComponent<GuestModeSetMyScore>();
		GameObject show = Build.Obj("ShowChaAnim");
		show.AddComponent<SpriteRenderer>();
		show.AddComponent<Animator>();
		GameObject newMarks = Build.Obj("NewMarks", attack);
		marks[3] = Build.Obj("WepNew", newMarks);
		marks[4] = Build.Obj("ArmNew", newMarks);
		CheckChange cc = newMarks.AddComponent<CheckChange>();
		cc.ChaMark = marks[0];
		cc.PetMark = marks[1];
		cc.VehMark = marks[2];
		cc.WepMark = marks[3];
		cc.ArmMark = marks[4];
	}

	/// <summary>
	/// The hero, pet and vehicle lists, the outfits of the chosen hero, the info panel and the way back.
	/// </summary>
	static void Market()
	{
		MarketInstance mi = market.AddComponent<MarketInstance>();
		GameObject info = Build.Obj("Info", market);
		Build.Label("TitleName", info);
		Build.Label("Introduction", info);
		Build.Texture("ShowPic", info);
		info.AddComponent<StaticObject>();
		string[] views = { "ChaScrollView", "PetScrollView", "VehScrollView", "ClothScrollView" };
		string[] grids = { "CharacterMarket", "PetMarket", "VehicleMarket", "ClothMarket" };
		MarketViewInit[] inits = new MarketViewInit[4];
		Transform[] g = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject view = Build.Obj(views[i], market, -4, 2 - 2 * i);
			g[i] = Build.Obj(grids[i], view).transform;
			g[i].gameObject.AddComponent<UIGrid>().cellWidth = 2;
			inits[i] = view.AddComponent<MarketViewInit>();
			inits[i].Grid = g[i];
			inits[i].m_checkmark = Build.Obj("Checkmark", view).transform;
			inits[i].m_checkmark.gameObject.SetActive(false);
		}
		foreach (MarketViewInit m in inits)
		{
			m.ChaView = g[0];
			m.PetView = g[1];
			m.VehView = g[2];
			m.ClothView = g[3];
		}
		mi.ChaScrollView = inits[0].gameObject;
		mi.PetScrollView = inits[1].gameObject;
		mi.VehScrollView = inits[2].gameObject;
		mi.ClothScrollView = inits[3].gameObject;
		// The outfits of the chosen hero open by scale from their button, which names and prices them.
		Tweened<TweenScale>(mi.ClothScrollView);
		GameObject cloth = Build.Obj("ClothButton", market);
		cloth.AddComponent<ClothMarketInit>().ClothScrollView = mi.ClothScrollView;
		Scale(cloth, mi.ClothScrollView, Vector3.zero, Vector3.one);
		PlayChaAnim anim = GameObject.Find("ShowChaAnim").AddComponent<PlayChaAnim>();
		anim.CharacterView = mi.ChaScrollView;
		Back("MarketBack", market);
	}

	/// <summary>
	/// The weapon and armour lists, their tabs and the way back.
	/// </summary>
	static void Equipment()
	{
		WAMarketInstance wa = equip.AddComponent<WAMarketInstance>();
		wa.TitleLabel = Build.Sprite("TitleLabel", equip).gameObject;
		Build.Label("WAIntroduction", equip);
		Transform wep = null, arm = null;
		foreach (string n in new[] { "Weapon", "Armor" })
		{
			GameObject view = Build.Obj(n + "ScrollView", equip);
			GameObject grid = Build.Obj(n + "Grid", view);
			UIGrid ui = grid.AddComponent<UIGrid>();
			ui.arrangement = UIGrid.Arrangement.Vertical;
			ui.cellHeight = 2;
			view.AddComponent<WAMarketViewInit>().Grid = grid.transform;
			Transform check = Build.Obj("Checkmark", view).transform;
			check.gameObject.SetActive(false);
			view.GetComponent<WAMarketViewInit>().m_checkmark = check;
			Build.Obj(n + "Frame", equip).AddComponent<WAButtonClick>()._MarketInstance = equip;
			if (wep == null)
			{
				wep = grid.transform;
				wa.WepScrollView = view;
			}
			else
			{
				arm = grid.transform;
				wa.ArmScrollView = view;
			}
		}
		foreach (WAMarketViewInit v in equip.GetComponentsInChildren<WAMarketViewInit>(true))
		{
			v.WepView = wep;
			v.ArmView = arm;
		}
		Back("EquipBack", equip);
	}

	/// <summary>
	/// The supply shop: its tabs, the heart and coin offers (name "amountDdiamonds", tag the kind),
	/// the diamond view the store fills, and the way back.
	/// </summary>
	static void Supply()
	{
		UILabel title = Build.Label("Title", supply);
		GameObject[] views = { Build.Obj("HeartView", supply), Build.Obj("CoinView", supply), Build.Obj("DiamondView", supply) };
		foreach (string n in new[] { "heart", "coin", "diamond" })
		{
			TopItemClick t = Build.Obj(n, supply).AddComponent<TopItemClick>();
			t.HeartView = views[0];
			t.CoinView = views[1];
			t.DiamondView = views[2];
			t.Title = title;
		}
		DiamondButtons(views[2]);
		string[,] offers = { { "5D8", "HeartBox" }, { "20000D30", "CoinBox" } };
		for (int i = 0; i < 2; i++)
		{
			GameObject o = Build.Obj(offers[i, 0], views[i]);
			o.tag = offers[i, 1];
			o.AddComponent<SupplyBuyBtn>();
			Dialog(o);
		}
		Back("SupplyBack", supply);
	}

	/// <summary>
	/// The coin and diamond buy dialogs, the not-enough dialog that leads to the shop, and the hero
	/// upgrade dialog; each sits with its fade "Mask" under a holder.
	/// </summary>
	static void Dialogs()
	{
		string[,] buys = { { "CoinConfirmWin", "ConfirmButton" }, { "DiamConfirmWin", "DiamondButton" } };
		for (int i = 0; i < 2; i++)
		{
			GameObject win = Window(buys[i, 0]);
			Build.Label("Label", win);
			GameObject ok = Build.Obj(buys[i, 1], win);
			ok.AddComponent<ConfirmBuy>();
			Dialog(ok);
			Closer(ok, win);
			Closer(Build.Obj("CancelButton", win), win).AddComponent<SetChaPrite>();
		}
		GameObject conn = Window("ConnConfirmWin");
		Build.Label("SupplyLabel", conn);
		GameObject go = Build.Obj("ConnConfirmButton", conn);
		TurnToSupply tts = go.AddComponent<TurnToSupply>();
		TopItemClick views = supply.GetComponentInChildren<TopItemClick>();
		tts.HeartView = views.HeartView;
		tts.CoinView = views.CoinView;
		tts.DiamondView = views.DiamondView;
		tts.Title = views.Title;
		// TurnToSupply points this at the screen the dialog came from; from within the shop there is
		// none, and the empty object takes the tween.
		tts.ts = Scale(go, empty, Vector3.one, Vector3.zero);
		SupplyScaleChange ssc = go.AddComponent<SupplyScaleChange>();
		ssc.SupplyContain = supply.transform;
		ssc.To = Vector3.one;
		ssc.mDuration = 0.3f;
		Closer(go, conn);
		Closer(Build.Obj("ConnCancel", conn), conn);
		GameObject raise = Window("RaiseView");
		Build.Texture("Avatar", raise);
		GameObject panel = Build.Obj("RaisePanel", raise);
		Build.Label("LV", panel);
		Build.Label("Name", panel);
		RaisePanelInfo rpi = panel.AddComponent<RaisePanelInfo>();
		rpi.RampageTimeInit = 10;
		rpi.SkillRecoverTimeInit = 10;
		rpi.Foreground1 = Build.Obj("Foreground1", panel).transform;
		rpi.Foreground2 = Build.Obj("Foreground2", panel).transform;
		rpi.Foreground3 = Build.Obj("Foreground3", panel).transform;
		rpi.Foreground4 = Build.Obj("Foreground4", panel).transform;
		rpi.label1 = Build.Label("label1", panel);
		rpi.label2 = Build.Label("label2", panel);
		rpi.label3 = Build.Label("label3", panel);
		rpi.label4 = Build.Label("label4", panel);
		GameObject up = Build.Obj("RaiseButton", panel);
		Build.Label("Price", up);
		Build.Sprite("PriceItem", up);
		Build.Label("UpdateLabel", up);
		Dialog(up);
		// Its own dialog opener puts the upgrade panel away when the money is short.
		ShowConfirmWindow away = Build.Obj("ShowConfirmWin", up).AddComponent<ShowConfirmWindow>();
		away.ScaleTo = Vector3.zero;
		away.AlphaTo = 0;
		up.AddComponent<RaisePanelButton>();
		Closer(Build.Obj("Close", raise), raise);
	}

	/// <summary>
	/// The food window: FoodMarket ties it to the pet, FoodContainer grows the food boxes and is
	/// shown at scale 0.8.
	/// </summary>
	static void Food()
	{
		GameObject food = Build.Obj("FoodMarket");
		food.AddComponent<InteractiveClass>();
		GameObject container = Tweened<TweenScale>(Build.Obj("FoodContainer", food));
		GameObject grid = Build.Obj("FoodGrid", container);
		grid.AddComponent<UIGrid>().cellWidth = 2;
		container.AddComponent<FoodContainerInit>().Grid = grid.transform;
		Build.Obj("Close", container).AddComponent<CloseFoodMarket>().FoodContainer = container.transform;
	}

	static GameObject Tweened<T>(GameObject go) where T : UITweener
	{
		go.AddComponent<T>().enabled = false;
		return go;
	}

	/// <summary>
	/// A dialog opener whose windows open to scale 0.6, the scale that ConnWinScaleChange closes.
	/// </summary>
	public static void Dialog(GameObject go)
	{
		go.AddComponent<ShowConfirmWindow>().ScaleTo = Vector3.one * 0.6f;
	}

	/// <summary>
	/// A dialog window (hidden by FindMyObject) beside its fade mask, under a holder.
	/// </summary>
	static GameObject Window(string name)
	{
		GameObject holder = Build.Obj(name + "Holder");
		Tweened<TweenAlpha>(Build.Obj("Mask", holder)).AddComponent<UISprite>().alpha = 0;
		return Tweened<TweenScale>(Build.Obj(name, holder));
	}

	/// <summary>
	/// Closes a dialog window and fades its mask.
	/// </summary>
	static GameObject Closer(GameObject button, GameObject win)
	{
		ConnWinScaleChange c = button.AddComponent<ConnWinScaleChange>();
		c.Contain = win;
		c.From = Vector3.one * 0.6f;
		c.mDuration = 0.3f;
		TweenAlphaChange a = button.AddComponent<TweenAlphaChange>();
		a.Contain = win.transform.parent.FindChild("Mask").gameObject;
		a.From = 1;
		a.mDuration = 0.3f;
		return button;
	}

	/// <summary>
	/// A TweenLocalscaleChange on the button that scales a container from one size to another.
	/// </summary>
	static TweenLocalscaleChange Scale(GameObject button, GameObject contain, Vector3 from, Vector3 to)
	{
		TweenLocalscaleChange t = button.AddComponent<TweenLocalscaleChange>();
		t.Contain = contain;
		t.From = from;
		t.To = to;
		t.mDuration = 0.3f;
		return t;
	}

	/// <summary>
	/// A main-screen button: it closes the open container (TweenFrom), moves the rank button away
	/// and opens its own container.
	/// </summary>
	static GameObject Nav(string name, GameObject parent, float x, float y, GameObject opens)
	{
		GameObject b = Build.Obj(name, parent, x, y);
		TopItemTweenScale close = b.AddComponent<TopItemTweenScale>();
		close.From = Vector3.one;
		close.mDuration = 0.3f;
		TweenFrom tf = b.AddComponent<TweenFrom>();
		tf.SupplyContainer = supply;
		tf.AttackButtonMode = attack;
		tf.MarketContainer = market;
		tf.TankContainer = tank;
		tf.EquipContainer = equip;
		tf.TankButton = tankButton;
		tf.EmptyObject = empty;
		tf.tpc = Slide(b);
		if (opens != null)
		{
			Scale(b, opens, Vector3.zero, Vector3.one);
		}
		return b;
	}

	static TweenPositionChange Slide(GameObject b)
	{
		TweenPositionChange tpc = b.AddComponent<TweenPositionChange>();
		tpc.Contain = empty;
		tpc.mDutation = 0.3f;
		return tpc;
	}

	/// <summary>
	/// The way back from a container: close it, then reopen the one it replaced (TweenTo) and
	/// refresh the loadout pictures.
	/// </summary>
	static void Back(string name, GameObject from)
	{
		GameObject b = Build.Obj(name, from);
		Scale(b, from, Vector3.one, Vector3.zero);
		TweenTo to = b.AddComponent<TweenTo>();
		to.AttackButtonMode = attack;
		to.MarketContainer = market;
		to.TankContainer = tank;
		to.EquipContainer = equip;
		to.TankButton = tankButton;
		to.EmptyObject = empty;
		to.trc = Scale(b, attack, Vector3.zero, Vector3.one);
		to.tpc = Slide(b);
		ShowTexture st = b.AddComponent<ShowTexture>();
		Transform l = attack.transform.FindChild("Loadout");
		st.ChaPic = l.FindChild("CharacterPic");
		st.PetPic = l.FindChild("PetPic");
		st.VehPic = l.FindChild("VehPic");
		st.WepPic = l.FindChild("WepPic");
		st.ArmPic = l.FindChild("ArmPic");
	}
}
