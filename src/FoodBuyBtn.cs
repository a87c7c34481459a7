/*
 * Acts as the buy button on a food box. On click it passes the item's currency, market and intro
 * to the matching shared confirm button, opens the coin or diamond confirm window, and writes the
 * prompt text. Its window references come from FindMyObject in Start, and its item data comes from
 * the parent GetFoodInfoPanel found in Awake.
 */
using UnityEngine;

public class FoodBuyBtn : MonoBehaviour {
		
	GetFoodInfoPanel FoodPanelInfo;
	Transform CoinConfirm;
	Transform DiamConfirm;
	ShowConfirmWindow scw;

	string m_price;
	string m_name;
	string m_intro;
	string m_market;
	
	string p_item;
	string price;
	
	TweenAlpha CoinAlpha;
	TweenScale CoinScale;
	TweenAlpha DiamAlpha;
	TweenScale DiamScale;
	
	ConfirmBuy CoinCB;
	ConfirmBuy DiamCB;
	
	UILabel CoinLabel;
	UILabel DiamLabel;
	
	void Awake(){
		scw = transform.GetComponent<ShowConfirmWindow>();
		FoodPanelInfo = transform.GetComponentInParent<GetFoodInfoPanel>();
	}
	
	void Start () {
		
		CoinConfirm = FindMyObject.Single().CoinConfirm;
		DiamConfirm = FindMyObject.Single().DiamConfirm;
		
		CoinAlpha = FindMyObject.Single().CoinAlpha;
		CoinScale = FindMyObject.Single().CoinScale;
		CoinLabel = FindMyObject.Single().CoinLabel;
		
		DiamAlpha = FindMyObject.Single().DiamAlpha;
		DiamLabel = FindMyObject.Single().DiamLabel;
		DiamScale = FindMyObject.Single().DiamScale;
		
		CoinCB = FindMyObject.Single().CoinCB;
		DiamCB = FindMyObject.Single().DiamCB;
		
		
		m_price = FoodPanelInfo.GetPrice();
		m_name = FoodPanelInfo.GetName();
		m_market = FoodPanelInfo.GetMarket();
		m_intro = FoodPanelInfo.GetSpirit();
	
		// The price string starts with a one-letter currency code, so "C150" gives p_item "C" and
		// price "150". An empty price string throws here.
		p_item = m_price.Substring(0,1);
		price = m_price.Substring(1,m_price.Length-1);
	}
	

	void OnClick(){
			CheckItem();
	}
	
	void CheckItem(){
		
		// Any prefix other than D or C opens no window on click.
		if(p_item.Equals("D")){
			DiamCB.SetButton(transform,p_item,m_market,m_intro);
			scw.ShowConfirmWin(DiamScale,DiamAlpha);
			DiamLabel.text = "您是否要花费"+price+"钻石购买"+m_name;
		}
		else if(p_item.Equals("C")){
			CoinCB.SetButton(transform,p_item,m_market,m_intro);
			scw.ShowConfirmWin(CoinScale,CoinAlpha);
			CoinLabel.text = "您是否要花费"+price+"金币购买"+m_name;
		}
	}
	
}
