// The Menu scene's social part: the ranking's container (friends and world pages, the follow button
// and the props list), which TankButton opens from the main screen and TankBack closes, and the
// diamond buttons of the shop's diamond view (the run's buy-diamond panel has them too).
using UnityEngine;

public static partial class Scenes
{
	static void MenuSocial()
	{
		// The ranking: friends and world lists of ten rows a page, the page buttons and the two tabs;
		// the world's other players are the scene's PKInfo values.
		GameObject rank = Build.Obj("Ranking", tank);
		Build.Obj("MyScroll", rank).AddComponent<UIScrollBar>();
		GameObject weibo = Build.Obj("WeiboList", rank);
		GameObject world = Build.Obj("WorldList", rank);
		GameObject weiboInfo = RankPanel("WeiboPanelInfo", weibo);
		weiboInfo.AddComponent<WeiboInfo>();
		weiboInfo.AddComponent<SFArray>();
		weiboInfo.AddComponent<TankInit>().MyAvatar = Resources.Load("DefaultAvatar", typeof(Texture2D)) as Texture2D;
		weiboInfo.AddComponent<SetTankPage>();
		RankPanel("WorldPanelInfo", world).AddComponent<WorldInfo>();
		world.SetActive(false);
		PKInfo pk = rank.AddComponent<PKInfo>();
		pk.Nickname = new string[12];
		pk.Scores = new int[12];
		for (int i = 0; i < 12; i++)
		{
			pk.Nickname[i] = "Runner" + (i + 1);
			pk.Scores[i] = 90000 - i * 5000;
		}
		NextPage next = Build.Button("NextPage", rank, 3, -4).AddComponent<NextPage>();
		LastPage last = Build.Button("LastPage", rank, -3, -4).AddComponent<LastPage>();
		next.info = last.info = weiboInfo;
		foreach (string tab in new[] { "WeiboButton", "WorldButton" })
		{
			SwitchTankButton s = Build.Button(tab, rank, tab == "WeiboButton" ? -3 : 3, 4).AddComponent<SwitchTankButton>();
			s.list1 = weibo;
			s.list2 = world;
			s.forwardbutton = next.gameObject;
			s.backbutton = last.gameObject;
		}
		Build.Button("FollowUS", tank, -6, -4).AddComponent<SFFollowUS>();
		// The props list: PropInfo's rows PropBox1..3, each a name, a price and a picture.
		GameObject props = Build.Obj("PropList", tank, 6, 0);
		PropInfo info = props.AddComponent<PropInfo>();
		info.Prop = new[] { "Magnet", "Shield", "Boom" };
		info.Coin = new[] { 500, 800, 1200 };
		info.Avatar = new Texture[3];
		for (int i = 1; i <= 3; i++)
		{
			GameObject box = Build.Obj("PropBox" + i, props);
			Build.Label("Name", box).gameObject.AddComponent<PropFuntion>();
			Build.Label("Price", box).gameObject.AddComponent<PropPrice>();
			Build.Texture("Picture", box).gameObject.AddComponent<PropTexture>();
			info.Avatar[i - 1] = Resources.Load("PropPic/" + i, typeof(Texture2D)) as Texture;
		}
		Back("TankBack", tank);
	}

	/// <summary>
	/// The diamond buttons: one touched (SFIAPButton), one clicked (NGUI).
	/// </summary>
	public static void DiamondButtons(GameObject parent)
	{
		SFIAPButton touch = Build.Button("BuyDiamond60", parent, -2, 0).AddComponent<SFIAPButton>();
		touch.id = "Sixty_Diamond";
		touch.DiamondNum = 60;
		SFIAPButtonForNGUI click = Build.Button("BuyDiamond300", parent, 2, 0).AddComponent<SFIAPButtonForNGUI>();
		click.id = "ThreeHundred_Diamond";
		click.DiamondNum = 300;
	}

	/// <summary>
	/// A ranking page: rows RankRow1..10, each a box sprite with its rank number, name (marked when
	/// it is the player's), score and avatar.
	/// </summary>
	static GameObject RankPanel(string name, GameObject parent)
	{
		GameObject panel = Build.Obj(name, parent);
		for (int i = 1; i <= 10; i++)
		{
			GameObject row = Build.Sprite("RankRow" + i, panel).gameObject;
			GameObject num = Build.Label("Num", row).gameObject;
			num.AddComponent<Num>();
			num.AddComponent<NumAddWithPage>().AmmountPerPage = 10;
			Build.Label("Name", row).gameObject.AddComponent<CheckMyName>();
			Build.Label("Score", row);
			Build.Texture("Avatar", row);
		}
		return panel;
	}
}
