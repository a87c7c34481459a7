/*
 * Drives the upgrade button on the raise panel. It shows the next level's cost from
 * RaisePanelInfo.GetPrice and, on click, spends coins or diamonds from MyTreasure. When the
 * balance is short, it opens the supply windows instead. When the balance is enough, it deducts
 * the cost locally. It then either starts a server level-up coroutine or, in tourist mode, applies
 * the level-up at once and saves levels and balance through SFLocalBase. Awake finds the child
 * widgets, and Start takes the shared objects from FindMyObject.
 */
using UnityEngine;

public class RaisePanelButton : MonoBehaviour 
{
	private Transform CoinConfirm;
	private Transform DiamConfirm;
	private TurnToSupply tts;
	private TweenScale ts;
	private TweenAlpha ta;
	private TweenScale m_ts;
	private TweenAlpha m_ta;
	private mTreasure coin;
	private mTreasure diam;
	private UILabel UpdateLabel;
	private UILabel SupplyLabel;
	private RaisePanelInfo rpi;
	private UILabel Price;
	private UISprite PriceItem;
	private ShowConfirmWindow scw;
	private ShowConfirmWindow m_scw;
	private UISprite P_Item;
	private ConfirmBuy DiamCB;
	void Awake()
	{
		m_scw = transform.FindChild("ShowConfirmWin").GetComponent<ShowConfirmWindow>();
		rpi = transform.parent.GetComponent<RaisePanelInfo>();
		Price = transform.FindChild("Price").GetComponent<UILabel>();
		PriceItem = transform.FindChild("PriceItem").GetComponent<UISprite>();
		scw = transform.GetComponent<ShowConfirmWindow>();
		UpdateLabel = transform.FindChild("UpdateLabel").GetComponent<UILabel>();
	}
	// Use this for initialization
	void Start ()
	{
		coin = FindMyObject.Single().coin;
		diam = FindMyObject.Single().diam;
		CoinConfirm = FindMyObject.Single().CoinConfirm;
		DiamConfirm = FindMyObject.Single().DiamConfirm;
		ts = FindMyObject.Single().ConnTs;
		ta = FindMyObject.Single().ConnTa;
		m_ts = FindMyObject.Single().RaiseTs;
		m_ta = FindMyObject.Single().RaiseTa;
		tts = FindMyObject.Single().tts;
		SupplyLabel = FindMyObject.Single().SupplyLabel;
	}
	void OnClick()
	{
		// GetPrice runs twice here, each time re-reading the price for the current level; index 0
		// is the currency letter and index 1 the amount.
		DeductFee(GetPrice()[0], GetPrice()[1]);
	}

	string[] GetPrice()
	{
		// Same letter-and-amount split as RaiseButton, so "C3200" gives {"C", "3200"}.
		string m_price = rpi.GetPrice();
		string item = m_price.Substring(0, 1);
		string price = m_price.Substring(1, m_price.Length-1);
		return new string[]{item, price};
	}

	public void ShowPrice()
	{
		// D and C show the cost with its currency icon; any other letter, such as the P that
		// RaisePanelInfo returns at level 10, shows MAX.
		switch(GetPrice()[0])
		{
		case "D":
			UpdateLabel.text = "Upgrade";
			PriceItem.spriteName = "Diamond";
			Price.text = GetPrice()[1];
			break;
		case "C":
			UpdateLabel.text = "Upgrade";
			PriceItem.spriteName = "Coin";
			Price.text = GetPrice()[1];
			break;
		default:
			UpdateLabel.text = "Supreme";
			PriceItem.spriteName = "none";
			Price.text = "MAX";
			break;
		}
	}

	private void DeductFee(string item, string fee)
	{
		// Letters other than D and C match no case, so a click at max level does nothing.
		switch(item)
		{
		case "D":
			// int.Parse accepts diamond costs because the panel builds them as whole numbers, e.g.
			// level 8 gives "40".
			if (MyTreasure.mDiamond < int.Parse(fee))
			{
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts, ta);
				m_scw.ShowConfirmWin(m_ts, m_ta);
				SupplyLabel.text = "Diamonds are not enough,would you like to buy some?";
			}
			else
			{
				// The balance is reduced before the server request starts; this component is
				// passed to the coroutine.
				MyTreasure.mDiamond -= int.Parse(fee);
				if (!SFPlayerDataManager.isTouristMode())
				{
					StartCoroutine(SFNetBase.GetManager().HeroLevelUp(rpi.GetCharacterID(), int.Parse(fee), GetComponent<RaisePanelButton>()));
				}
				else
				{
					// In tourist mode the level-up is applied at once, and the hero levels and the
					// new diamond balance are written to PlayerPrefs.
					LevelUpCompleteByDiamond();
					SFLocalBase.GetSingle().UpdateHeroLevel();
					SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
				}
			}
			break;
		case "C":
			// Same flow as the diamond case, using coins and the gold level-up request.
			if (MyTreasure.mCoin < int.Parse(fee))
			{
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts, ta);
				m_scw.ShowConfirmWin(m_ts, m_ta);
				SupplyLabel.text = "Coins are not enough,would you like to buy some?";
			}
			else
			{
				MyTreasure.mCoin -= int.Parse(fee);
				if (!SFPlayerDataManager.isTouristMode())
				{
					StartCoroutine(SFNetBase.GetManager().HeroLevelUpByGold(rpi.GetCharacterID(), int.Parse(fee), GetComponent<RaisePanelButton>()));
				}
				else
				{
					LevelUpCompleteByCoin();
					SFLocalBase.GetSingle().UpdateHeroLevel();
					SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin);
				}
			}
			break;
		}
	}
	
	//Purchase with coin
	public void LevelUpCompleteByCoin()
	{
		// UpdateLevel raises the level by one and refreshes the stats; then the coin label and the
		// price for the next level are updated before the level-up effect plays.
		rpi.UpdateLevel();
		coin.SetText(MyTreasure.mCoin.ToString());
		ShowPrice();
		SFTipeManager.GetManager().GetLevelUp(Vector3.zero);
	}
	
	//Purchase with diamond
	public void LevelUpCompleteByDiamond()
	{
		rpi.UpdateLevel();
		diam.SetText(MyTreasure.mDiamond.ToString());
		ShowPrice();
		SFTipeManager.GetManager().GetLevelUp(Vector3.zero);
	}
}
