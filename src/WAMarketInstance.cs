/*
 * Shows the weapon or armor market selected by MarketItem.CurrentItem. One scroll view is
 * activated, the title and introduction follow the current choice, and the boxes are loaded from
 * the owned counts in ClientStaticArray.
 */
using UnityEngine;

public class WAMarketInstance : MonoBehaviour {

	public GameObject WepScrollView;
	public GameObject ArmScrollView;
	WAMarketViewInit WepInit;
	WAMarketViewInit ArmInit;
	public GameObject TitleLabel;
	UISprite title;
	UILabel wa_intro;

	/// <summary>
	/// Each flag stays set until a WASpriteChange is found, so the first-time InvokeAfterTime is
	/// retried on later switches until it succeeds.
	/// </summary>
	bool WepFirst = true;
	bool ArmFirst = true;

	// Use this for initialization
	void Start () {
		WepInit = WepScrollView.transform.GetComponent<WAMarketViewInit>();
		ArmInit = ArmScrollView.transform.GetComponent<WAMarketViewInit>();
		title = TitleLabel.GetComponent<UISprite>();
		wa_intro = GameObject.Find("WAIntroduction").GetComponent<UILabel>();
	}
	public void SwitchItem()
	{
		
		// Values other than 4 and 5 do nothing.
		switch (MarketItem.CurrentItem)
		{
			case 4://武器
				ShowList("Weapon");
				WepInit.LoadBox(ClientStaticArray.WepOwn.Count, MarketItem.WepChoice, "WepBox");
				if(WepFirst)
				{
					WASpriteChange newChange = WepInit.GetWASpriteChange("WepBox");
					if(newChange != null)
					{
						newChange.InvokeAfterTime();
						WepFirst = false;
					}
				}
				break;
			case 5://装甲
				ShowList("Armor");
				ArmInit.LoadBox(ClientStaticArray.ArmOwn.Count, MarketItem.ArmChoice, "ArmBox");
				if(ArmFirst)
				{
					WASpriteChange newChange = ArmInit.GetWASpriteChange("Armbox");
					if(newChange != null)
					{
						newChange.InvokeAfterTime();
						ArmFirst = false;
					}
				}
				break;
		}
		
	}
	public void ShowList(string list)
	{
		if (list.Equals("Weapon"))
		{
			title.spriteName = "军火title";
			WepScrollView.SetActive(true);
			ArmScrollView.SetActive(false);
			// A choice of 0 clears the introduction. Choice n reads entry n - 1 of the
			// WeaponMarket config, so WepChoice 3 shows the funtion text of entry 2.
			if(MarketItem.WepChoice == 0)
			{
				wa_intro.text = string.Empty;
			}
			else
				wa_intro.text = SetWhenLogin.c_jd["WeaponMarket"][MarketItem.WepChoice-1]["funtion"].ToString();
		}
		else if (list.Equals("Armor"))
		{
			title.spriteName = "战甲title";
			WepScrollView.SetActive(false);
			ArmScrollView.SetActive(true);
			if(MarketItem.ArmChoice == 0)
			{
				wa_intro.text = string.Empty;
			}
			else
				wa_intro.text = SetWhenLogin.c_jd["ArmorMarket"][MarketItem.ArmChoice-1]["funtion"].ToString();
		}

	}
}
