/*
 * Handles a click on a character's button. It reads the character's price string from the
 * enclosing GetPanelInfo and splits it into a currency letter and an amount. It then opens either
 * the diamond or coin purchase confirmation or, for any other letter, the upgrade panel filled
 * through RaisePanelInfo. Start pulls the shared UI objects from the FindMyObject singleton and
 * relies on the panel info that Awake found.
 */
using UnityEngine;

public class RaiseButton : MonoBehaviour 
{
	private GetPanelInfo ChaPanelInfo;
	private string m_no;
	protected string m_level;
	protected string m_price;
	protected string m_name;
	protected string m_intro;
	protected string m_market;
	protected string p_item;
	protected string price;

	protected Transform CoinConfirm;
	protected Transform DiamConfirm;
	protected Transform RaiseView;
	protected TweenAlpha CoinAlpha;
	protected TweenScale CoinScale;
	protected TweenAlpha DiamAlpha;
	protected TweenScale DiamScale;
	protected TweenAlpha RaiseAlpha;
	protected TweenScale RaiseScale;
	protected UILabel CoinLabel;
	protected UILabel DiamLabel;
	protected ConfirmBuy CoinCB;
	protected ConfirmBuy DiamCB;
	private RaisePanelInfo rpi;
	protected ShowConfirmWindow scw;
	private SpriteRenderer ChaSprite;
	void Awake()
	{
		scw = transform.GetComponent<ShowConfirmWindow>();
		ChaPanelInfo = transform.GetComponentInParent<GetPanelInfo>();
		m_level = ChaPanelInfo.GetLevel();
	}
	// Use this for initialization
	void Start ()
	{
		CoinConfirm = FindMyObject.Single().CoinConfirm;
		DiamConfirm = FindMyObject.Single().DiamConfirm;
		RaiseView = FindMyObject.Single().RaiseView;
		rpi = FindMyObject.Single().rpi;

		CoinAlpha = FindMyObject.Single().CoinAlpha;
		CoinScale = FindMyObject.Single().CoinScale;
		CoinLabel = FindMyObject.Single().CoinLabel;
		ChaSprite = FindMyObject.Single().ChaSprite;

		DiamAlpha = FindMyObject.Single().DiamAlpha;
		DiamLabel = FindMyObject.Single().DiamLabel;
		DiamScale = FindMyObject.Single().DiamScale;

		RaiseAlpha = FindMyObject.Single().RaiseAlpha;
		RaiseScale = FindMyObject.Single().RaiseScale;

		CoinCB = FindMyObject.Single().CoinCB;
		DiamCB = FindMyObject.Single().DiamCB;
		m_no = ChaPanelInfo.GetNo();
		m_price = ChaPanelInfo.GetPrice();
		m_name = ChaPanelInfo.GetName();
		m_intro = ChaPanelInfo.GetIntroduction();
		m_market = ChaPanelInfo.GetMarket();
		// The first character is the currency letter and the rest is the amount, so "C800" gives
		// p_item "C" and price "800"; an empty price string makes Substring throw.
		p_item = m_price.Substring(0, 1);
		price = m_price.Substring(1, m_price.Length-1);
	}
	void OnClick()
	{
		// The character sprite's sorting order drops to 0 on every click, before either window
		// opens.
		ChaSprite.sortingOrder = 0;
		// CheckItem returns false when the letter is neither D nor C, and in that case the upgrade
		// panel opens instead of a purchase confirmation.
		if (!CheckItem())
		{
			scw.ShowConfirmWin(RaiseScale, RaiseAlpha);
			// The level is read again because upgrades made through the panel change it after
			// Awake stored it.
			m_level = ChaPanelInfo.GetLevel();
			rpi.SetMyInfo(transform, m_name,  m_no, m_level);
			rpi.ShowPanel();
		}
	}

	/// <summary>
	/// Opens the matching confirmation and labels it with amount and name; the ConfirmBuy is given
	/// this transform, the letter and the market value.
	/// </summary>
	protected bool CheckItem()
	{
		if (p_item.Equals("D"))
		{
			DiamCB.SetButton(transform, p_item, m_market);
			scw.ShowConfirmWin(DiamScale, DiamAlpha);
			DiamLabel.text = "Would you cost " + price + " diamonds to purchase: "+m_name;
			return true;
		}
		else if (p_item.Equals("C"))
		{
			CoinCB.SetButton(transform, p_item, m_market);
			scw.ShowConfirmWin(CoinScale, CoinAlpha);
			CoinLabel.text = "Would you cost " + price + " coins to purchase: "+m_name;
			return true;
		}
		return false;
	}
	//刷新价格与物品信息
	public void UpdatePriceItem()
	{
		// Repeats the split from Start so later clicks use the current currency and amount.
		m_price = ChaPanelInfo.GetPrice();
		p_item = m_price.Substring(0, 1);
		price = m_price.Substring(1, m_price.Length-1);
	}
}
