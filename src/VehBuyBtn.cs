/*
 * Vehicle buy button: on Start it caches the shared confirm windows and reads its panel's price,
 * name and market. The price is split into a one-letter currency item and the amount.
 */
using UnityEngine;

public class VehBuyBtn : RaiseButton {
	GetPanelInfo VehPanelInfo;

	void Awake()
	{
		scw = transform.GetComponent<ShowConfirmWindow>();
		VehPanelInfo = transform.GetComponentInParent<GetPanelInfo>();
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
		m_price = VehPanelInfo.GetPrice();
		m_name = VehPanelInfo.GetName();
		m_market = VehPanelInfo.GetMarket();
		
		// For a price of C500, p_item is C and price is 500; an empty price string throws here.
		p_item = m_price.Substring(0,1);
		price = m_price.Substring(1,m_price.Length-1);
	}
	void OnClick () 
	{
		// When CheckItem returns false, the button relabels itself OWN and hides its currency
		// sprite.
		if(CheckItem() == false)
		{
			transform.FindChild("Price").GetComponent<UILabel>().text = "OWN";
			transform.FindChild("PriceItem").GetComponent<UISprite>().spriteName = "none";
		}
	}
	public void UpdatePriceItem()
	{
		m_price = VehPanelInfo.GetPrice();
		p_item = m_price.Substring(0,1);
		price = m_price.Substring(1,m_price.Length-1);
	}

}
