/*
 * Feeds a pet from its slot panel and shows its spirit bar. Start gathers shared confirm-window
 * and tween references from FindMyObject and splits the panel price for the RaiseButton base. It
 * then reads the slot's spirit and level and sets the spirit cap from the level. A click opens the
 * food window with this button registered on IC. IncreaseSpirit applies food, closes the window
 * when full and writes the results back to ClientStaticArray.
 */
using UnityEngine;
using System;

public class PetRaise : RaiseButton
{
	
	private GetPanelInfo PetPanelInfo;
	private ShowFoodMarket sfm;
	private UILabel Price;
	private UISprite PriceItem;
	
	private InteractiveClass IC;
	private UILabel SpiritLabel;
	private UITexture PetSprite;
	private Texture2D mSprite;
	private Transform Spirit;
	private Transform SpiritFG;
	
	public int PetMaxValue = 100;
	private int BoxNum;
	private int SpiritValue;
	private int mLevel;
	private int[] stage;
	TweenScale FTR;
	
	// Use this for initialization
	void Awake ()
	{
		// The Spirit, texture and price children are found relative to this button, so the panel
		// must keep those child names.
		Spirit = transform.parent.FindChild ("Spirit");
		stage = SetWhenLogin.Experience;
		Price = transform.FindChild ("Price").GetComponent<UILabel> ();
		PriceItem = transform.FindChild ("PriceItem").GetComponent<UISprite> ();
		sfm = GetComponent<ShowFoodMarket> ();
		scw = GetComponent<ShowConfirmWindow> ();
		PetPanelInfo = GetComponentInParent<GetPanelInfo> ();
		PetSprite = transform.parent.FindChild ("texture").GetComponent<UITexture> ();
		SpiritFG = Spirit.FindChild ("SpiritFG");
		SpiritLabel = Spirit.FindChild ("SpiritLabel").GetComponent<UILabel> ();
	}
	
	// Use this for initialization
	void Start ()
	{
		IC = FindMyObject.Single ().IC;
		CoinConfirm = FindMyObject.Single ().CoinConfirm;
		DiamConfirm = FindMyObject.Single ().DiamConfirm;
		CoinCB = FindMyObject.Single ().CoinCB;
		DiamCB = FindMyObject.Single ().DiamCB;
		CoinAlpha = FindMyObject.Single ().CoinAlpha;
		CoinScale = FindMyObject.Single ().CoinScale;
		CoinLabel = FindMyObject.Single ().CoinLabel;
		DiamAlpha = FindMyObject.Single ().DiamAlpha;
		DiamLabel = FindMyObject.Single ().DiamLabel;
		DiamScale = FindMyObject.Single ().DiamScale;
		FTR = FindMyObject.Single ().FTR;
		m_market = PetPanelInfo.GetMarket ();
		m_price = PetPanelInfo.GetPrice ();
		m_name = PetPanelInfo.GetName ();
		// The first price character is the item mark and the rest is the amount, so X120 gives X
		// and 120.
		p_item = m_price.Substring (0, 1);
		price = m_price.Substring (1, m_price.Length - 1);
		BoxNum = GetBoxNum (transform.parent.name);
		SpiritValue = int.Parse (ClientStaticArray.PetSpirit [BoxNum - 1].ToString ());
		mLevel = int.Parse (ClientStaticArray.PetsLevel [BoxNum - 1].ToString ());
		SetPetMaxValue (mLevel);
		ShowProgress (SpiritValue);
	}
	
	private int GetBoxNum (string name)
	{
		return int.Parse (name.Substring (name.Length - 1, 1));
	}
	
	public int GetNo ()
	{
		return BoxNum;
	}
	
	void OnClick ()
	{
		// Food is offered only when CheckItem returns false and spirit is below the cap.
		if (!CheckItem ()) {
			if (SpiritValue >= PetMaxValue)
				return;
			IC.SetPetButton (this);
			sfm.ShowFoodWin (FTR);
		}
	}
	
	public void IncreaseSpirit (int sp)
	{
		SpiritValue += sp;
		
		// Overflow is clamped: 120 plus 20 with a cap of 130 stores 130 and closes the food
		// window.
		if (SpiritValue >= PetMaxValue) {
			SpiritValue = PetMaxValue;
			sfm.CloseFoodWin (FTR);
		}
		
		ClientStaticArray.PetSpirit [BoxNum - 1] = SpiritValue.ToString ();
		ClientStaticArray.PetState [BoxNum - 1] = SetWhenLogin.GetPetState (SpiritValue.ToString ());
		ShowProgress (SpiritValue);
	}
	
	private void ShowProgress (int spirit)
	{
        float p = spirit / (float) PetMaxValue;
        SpiritLabel.text = spirit + "/" + PetMaxValue;
        SpiritFG.localScale = new Vector3(p, SpiritFG.localScale.y, SpiritFG.localScale.z);
	}
	
	/// <summary>
	/// The cap grows by 10 per level, so level 3 gives 130.
	/// </summary>
	private void SetPetMaxValue (int level)
	{
		PetMaxValue = 100 + level * 10;
	}
	
	public void UpdatePriceItem()
	{
		m_price = PetPanelInfo.GetPrice();
		p_item = m_price.Substring (0, 1);
		price = m_price.Substring (1, m_price.Length - 1);
	}
}
