/*
 * Buy button for a clothing panel that reuses RaiseButton's fields. Awake caches the
 * ShowConfirmWindow on this object and the GetClothPanelInfo in its parents. Start copies the
 * shared confirm-window and currency UI references from the FindMyObject singleton and takes the
 * market from the panel. A click reads the panel's price string, which is a one-letter currency
 * prefix followed by the amount, and may mark the item as owned.
 */
using UnityEngine;

public class ClothBuyButton : RaiseButton {

	private GetClothPanelInfo CloPanelInfo;
	
	void Awake()
	{
		scw=transform.GetComponent<ShowConfirmWindow>();
		CloPanelInfo=transform.GetComponentInParent<GetClothPanelInfo>();
	}
	
	// Use this for initialization
	void Start () {
		CoinConfirm=FindMyObject.Single().CoinConfirm;
		DiamConfirm=FindMyObject.Single().DiamConfirm;
		RaiseView=FindMyObject.Single().RaiseView;
		CoinAlpha=FindMyObject.Single().CoinAlpha;
		CoinScale=FindMyObject.Single().CoinScale;
		CoinLabel=FindMyObject.Single().CoinLabel;
		DiamAlpha=FindMyObject.Single().DiamAlpha;
		DiamLabel=FindMyObject.Single().DiamLabel;
		DiamScale=FindMyObject.Single().DiamScale;
		CoinCB=FindMyObject.Single().CoinCB;
		DiamCB=FindMyObject.Single().DiamCB;
		
		m_market=CloPanelInfo.GetMarket();
	}
	
	void OnClick()
	{
		m_price=CloPanelInfo.GetPrice();
		// For example, "D120" gives p_item "D" and price "120". An empty price string makes
		// Substring throw.
		p_item=m_price.Substring(0,1);
		price=m_price.Substring(1,m_price.Length-1);
		m_name=CloPanelInfo.GetName();
		// When CheckItem returns false, prefix "L" leaves the button unchanged. Any other prefix
		// relabels it "OWN" with the "Check" icon.
		if(!CheckItem())
		{
			if(p_item.Equals("L"))
			{
				return;
			}
			
			UILabel priceLabel=transform.FindChild("Price").GetComponent<UILabel>();
			UISprite priceSprite=transform.FindChild("PriceItem").GetComponent<UISprite>();
			priceLabel.text="OWN";
			priceSprite.spriteName="Check";
		}
	}
		
	/// <summary>
	/// Re-splits the price after the panel's price has changed. After ConfirmBuy sets "P0", p_item
	/// becomes "P" and price becomes "0".
	/// </summary>
	public void UpdatePriceItem()
	{
		m_price=CloPanelInfo.GetPrice();
		p_item=m_price.Substring(0,1);
		price=m_price.Substring(1,m_price.Length-1);
		
	}
}
