// The Menu scene's social part: the ranking panel (friends and world pages), the follow button, the
// diamond buttons and the props list. Their root, Social, is parked right of the screen, as the
// Menu's slid-out panels are, so their colliders meet none of the Menu's own buttons.
using UnityEngine;

public static partial class Scenes
{
	static void MenuSocial()
	{
		GameObject root = Build.Obj("Social", null, 30, 0);
		// The ranking: friends and world lists of ten rows a page, the page buttons and the two tabs;
		// the world's other players are the scene's PKInfo values.
		GameObject rank = Build.Obj("Ranking", root);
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
		// The follow button and the diamond buttons: one touched (SFIAPButton), one clicked (NGUI).
		GameObject store = Build.Obj("Store", root, 0, -6);
		Build.Button("FollowUS", store, -3, 0).AddComponent<SFFollowUS>();
		SFIAPButton touch = Build.Button("BuyDiamond60", store, 0, 0).AddComponent<SFIAPButton>();
		touch.id = "Sixty_Diamond";
		touch.DiamondNum = 60;
		SFIAPButtonForNGUI click = Build.Button("BuyDiamond300", store, 3, 0).AddComponent<SFIAPButtonForNGUI>();
		click.id = "ThreeHundred_Diamond";
		click.DiamondNum = 300;
		// The props list: PropInfo's rows PropBox1..3, each a name, a price and a picture.
		GameObject props = Build.Obj("PropList", root, 0, -10);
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
