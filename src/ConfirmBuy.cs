/*
 * Confirm button for every market purchase. Callers first store the context with a SetButton
 * overload: amount, fee and box for the supply market; or the buy button, currency letter and
 * market, plus an intro value for food. OnClick then routes by market name. Food feeds a pet,
 * supply trades diamonds for hearts or coins, and the other markets buy the selected item and
 * relabel its button. "D" pays in diamonds and "C" in coins. Too few funds opens the supply
 * confirm window. Tourist mode saves locally; otherwise server coroutines start and receive this
 * component.
 */
using UnityEngine;

public class ConfirmBuy : MonoBehaviour {

	/// <summary>
	/// Buy button set through SetButton; its "Price" and "PriceItem" children supply the fee text
	/// and icon.
	/// </summary>
	private Transform BuyButton;
	private UILabel price;
	private UISprite priceItem;
	private RaiseButton rb;
	private PetRaise pr;
	private ClothBuyButton cbb;
	private VehBuyBtn vbb;
	private InteractiveClass ic;
	private GetPanelInfo GPI;
	private GetClothPanelInfo GCPI;
	
	/// <summary>
	/// Currency letter, "D" for diamonds or "C" for coins; other letters make no deduction.
	/// </summary>
	private string mItem;
	private string mMarket;
	private string mNo;
	private string mIntro;
	
	/// <summary>
	/// Supply-market context: amount granted, diamond fee, and which box ("HeartBox" or "CoinBox").
	/// </summary>
	private string many;
	private string fee;
	private string who;
	
	mTreasure coin;
	mTreasure diam;
	mTreasure heart;
	
	TurnToSupply tts;
	UILabel SupplyLabel;
	
	private ShowConfirmWindow scw;
	private TweenAlpha ta;
	private TweenScale ts;
	private Transform MarketContainer;
	/// <summary>
	/// Its sortingOrder is lowered while the supply window is shown over a full-size market and
	/// restored after a hero purchase.
	/// </summary>
	private SpriteRenderer ChaSprite;
	
	void Awake()
	{
		scw=transform.GetComponent<ShowConfirmWindow>();
	}
	
	/// <summary>
	/// All shared UI references come from the FindMyObject singleton, so it must exist before this
	/// Start runs.
	/// </summary>
	void Start () {
		coin=FindMyObject.Single().coin;
		diam=FindMyObject.Single().diam;
		heart=FindMyObject.Single().heart;
		tts=FindMyObject.Single().tts;
		MarketContainer=FindMyObject.Single().MarketContainer;
		ts=FindMyObject.Single().ConnTs;
		ta=FindMyObject.Single().ConnTa;
		ChaSprite=FindMyObject.Single().ChaSprite;
		SupplyLabel=FindMyObject.Single().SupplyLabel;
	}
	
	void OnClick()
	{
		// mMarket is null until a SetButton overload has run, so a click before that throws.
		if(mMarket.Equals("FoodMarket"))
		{
		
			price=BuyButton.FindChild("Price").GetComponent<UILabel>();
			priceItem=BuyButton.FindChild("PriceItem").GetComponent<UISprite>();
			GetButtonScript(mMarket);
			// The fee is the button's current label text, and the intro string is parsed as the
			// spirit amount to add.
			this.DeductFee(mItem,price.text,int.Parse(mIntro));
	
		}
		else if(mMarket.Equals("SupplyMarket"))
		{
			this.DeductDiam(many,fee,who);
		}
		else
		{
			
			price=BuyButton.FindChild("Price").GetComponent<UILabel>();
			priceItem=BuyButton.FindChild("PriceItem").GetComponent<UISprite>();
			
			GetButtonScript(mMarket);
			// Relabelling happens as soon as the deduction succeeds. Online, that is before the
			// server request started below has finished.
			if(this.DeductFee(mItem,price.text,mMarket))
			{
				if(mMarket.Equals("ClothMarket")||mMarket.Equals("VehicleMarket"))
				{
					price.text="OWN";
					priceItem.spriteName = "";
				}
				else if(mMarket.Equals("PetMarket"))
				{
					price.text="Raise";
					priceItem.spriteName = "raise";
				}
				else
				{
					price.text="Upgrade";
					priceItem.spriteName = "raise";
				}
			}
			
		}
	}
	
	/// <summary>
	/// Fetches only the components the given market needs; components for other markets keep their
	/// earlier values. An unknown market name changes nothing.
	/// </summary>
	void GetButtonScript (string market)
	{
		switch(market)
		{
		case "CharacterMarket":
			rb=BuyButton.GetComponent<RaiseButton>();
			GPI=BuyButton.GetComponentInParent<GetPanelInfo>();
			break;
		case "PetMarket":
			pr=BuyButton.GetComponent<PetRaise>();
			GPI=BuyButton.GetComponentInParent<GetPanelInfo>();
			break;
		case "ClothMarket":
			cbb=BuyButton.GetComponent<ClothBuyButton>();
			GCPI=BuyButton.GetComponentInParent<GetClothPanelInfo>();
			break;
		case "VehicleMarket":
			vbb=BuyButton.GetComponent<VehBuyBtn>();
			GPI=BuyButton.GetComponentInParent<GetPanelInfo>();
			break;
		case "FoodMarket":
			// Starts the search from the button's parent.
			ic=BuyButton.parent.GetComponentInParent<InteractiveClass>();
			break;
		}
	}
	
	/// <summary>
	/// Food purchase: pays the fee in the given currency and adds sp to the current pet's spirit
	/// through the InteractiveClass. The fee must be numeric.
	/// </summary>
	void DeductFee (string item,string fee,int sp)
	{
		switch(item)
		{
		case "D":
			if(MyTreasure.mDiamond<int.Parse(fee))
			{
				//not enough
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts,ta);
				SupplyLabel.text="Diamonds are not enough,would you like to buy some?";
			}
			else
			{
				MyTreasure.mDiamond=MyTreasure.mDiamond-(int.Parse(fee));
				diam.SetText(MyTreasure.mDiamond.ToString());
				ic.IncreaseSpirit(sp);
				if(!SFPlayerDataManager.isTouristMode()) {
					SFTipeManager.GetManager().GetFeedSuccessTip (new Vector3(0, 0, 0));
					StartCoroutine(SFNetBase.GetManager().SubmitDiamonToServer(MyTreasure.mDiamond));
					// Sends the spirit stored for the pet at index pet number minus one, read
					// after IncreaseSpirit has run.
					StartCoroutine(SFNetBase.GetManager().FeedPet(ic.GetPetNo(), int.Parse(ClientStaticArray.PetSpirit[ic.GetPetNo()-1].ToString())));
				} else {
					SFLocalBase.GetSingle().UpdatePetsSpirit();
					SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
				}
			}
			break;
		case "C":
			if(MyTreasure.mCoin<int.Parse(fee))
			{
				//not enough
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts,ta);
				SupplyLabel.text="Coins are not enough,would you like to buy some?";
			}
			else
			{
				MyTreasure.mCoin=MyTreasure.mCoin-(int.Parse(fee));
				coin.SetText(MyTreasure.mCoin.ToString());
				ic.IncreaseSpirit(sp);
				int no=ic.GetPetNo();
				// Read after IncreaseSpirit, so it reflects any change that call made to the
				// stored spirit.
				int curSpirit = int.Parse(ClientStaticArray.PetSpirit[no-1].ToString());
				SFTipeManager.GetManager().GetFeedSuccessTip (new Vector3(0, 0, 0));
				if(!SFPlayerDataManager.isTouristMode()) {
					StartCoroutine(SFNetBase.GetManager().FeedPet(no, curSpirit));
					StartCoroutine(SFNetBase.GetManager().BuyGold(MyTreasure.mCoin));
				} else {
					SFLocalBase.GetSingle().UpdatePetsSpirit();
					SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin);
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Supply purchase: always charged in diamonds. For fee "50", many "100" and who "CoinBox",
	/// diamonds drop by 50 and coins rise by 100. Too few diamonds shows the supply window instead.
	/// </summary>
	void DeductDiam (string many,string fee,string who)
	{
		if(MyTreasure.mDiamond<int.Parse(fee))
		{
			//not enough
			tts.SetMyItem("D");
			scw.ShowConfirmWin(ts,ta);
			SupplyLabel.text="Diamonds are not enough,would you like to buy some?";
		}
		else
		{
			MyTreasure.mDiamond=MyTreasure.mDiamond-(int.Parse(fee));
			diam.SetText(MyTreasure.mDiamond.ToString());
			switch(who)
			{
			case "HeartBox":
				SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
				MyTreasure.mHeart=MyTreasure.mHeart+int.Parse(many);
				SFEnergyTimer.GetTimer().StopTick();
				heart.SetText(MyTreasure.mHeart.ToString());
				SFNetBase.GetManager().SetHeart(MyTreasure.mHeart);
				break;
			case "CoinBox":
				SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
				MyTreasure.mCoin=MyTreasure.mCoin+int.Parse(many);
				coin.SetText(MyTreasure.mCoin.ToString());
				if(!SFPlayerDataManager.isTouristMode()) {
					StartCoroutine(SFNetBase.GetManager().BuyGold(MyTreasure.mCoin));
				} else {
					SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin);
				}
				break;
			}
			// After the switch, tourist mode saves both diamonds and hearts locally. Online, only
			// a "HeartBox" purchase submits the new diamond total here.
			if(SFPlayerDataManager.isTouristMode()) {
				SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
				SFLocalBase.GetSingle().SetHeart(MyTreasure.mHeart);
			} else if(who == "HeartBox") {
				StartCoroutine(SFNetBase.GetManager().SubmitDiamonToServer(MyTreasure.mDiamond));
			}
		}
	}
	
	/// <summary>
	/// Item purchase: returns true only when funds were enough and were deducted. It returns true
	/// even if the market matches none of the four names, in which case only the currency is spent.
	/// </summary>
	bool DeductFee(string item,string fee,string market)
	{
		bool IsEnough=false;
		switch(item)
		{
		case "D":
			if(MyTreasure.mDiamond<int.Parse(fee))
			{
				//not enough
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts,ta);
				// When the market container is at full x scale, the character sprite is dropped to
				// sorting order 0 while the window is shown; BuyHeroComplete sets it back to 1.
				if(MarketContainer.localScale.x==1f)
				{
					ChaSprite.sortingOrder=0;
				}
				SupplyLabel.text="Diamonds are not enough,would you like to buy some?";
				break;
			}
			else
			{
				//enough
				MyTreasure.mDiamond=MyTreasure.mDiamond-(int.Parse(fee));
				diam.SetText(MyTreasure.mDiamond.ToString());
				if(market.Equals("CharacterMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("general", "diamond", MyTreasure.mDiamond, int.Parse(GPI.GetNo()), GetComponent<ConfirmBuy>(), -1));
					} else {
						SFLocalBase.GetSingle().BuyAHero(int.Parse(GPI.GetNo()));
						this.BuyHeroComplete();
					}
	
				}
				else if(market.Equals("PetMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("pet", "diamond", MyTreasure.mDiamond, int.Parse(GPI.GetNo()), GetComponent<ConfirmBuy>(), -1));
					} else {
						SFLocalBase.GetSingle().BuyAPet(int.Parse(GPI.GetNo()));
						this.BuyPetComplete();
					}
	
				}
				else if(market.Equals("ClothMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						// The item id is built by string concatenation: "4", then ChaChoice, then
						// cloth number minus 1. ChaChoice 2 with cloth "3" gives 422. The last
						// argument is 0 for clothes, 3 for vehicles and -1 for heroes and pets.
						StartCoroutine(SFNetBase.GetManager().Buy("generalProp", "diamond", MyTreasure.mDiamond, int.Parse("4"+MarketItem.ChaChoice+(int.Parse(GCPI.GetNo())-1)), GetComponent<ConfirmBuy>(), 0));
					} else {
						SFLocalBase.GetSingle().BuyACloth(MarketItem.ChaChoice, int.Parse(GCPI.GetNo()));
						this.BuyClothComplete();
					}
				}
				else if(market.Equals("VehicleMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						// The vehicle id is "3" followed by the panel number, so number "5" gives
						// 35.
						StartCoroutine(SFNetBase.GetManager().Buy("generalProp", "diamond", MyTreasure.mDiamond, int.Parse("3"+GPI.GetNo()), GetComponent<ConfirmBuy>(), 3));
					} else {
						SFLocalBase.GetSingle().BuyAAirplane(int.Parse(GPI.GetNo()));
						this.BuyViticalComplete();
					}
				}
				
				IsEnough=true;
			}
			break;
		case "C":
			if(MyTreasure.mCoin<int.Parse(fee))
			{
				//not enough
				tts.SetMyItem(item);
				scw.ShowConfirmWin(ts,ta);
				if(MarketContainer.localScale.x==1f)
				{
					ChaSprite.sortingOrder=0;
				}
				SupplyLabel.text="Coins are not enough,would you like to buy some?";
			}
			else
			{
				//enough
				MyTreasure.mCoin=MyTreasure.mCoin-(int.Parse(fee));
				coin.SetText(MyTreasure.mCoin.ToString());
				if(market.Equals("CharacterMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("general", "gold", MyTreasure.mCoin, int.Parse(GPI.GetNo()), GetComponent<ConfirmBuy>(), -1));
					} else {
						SFLocalBase.GetSingle().BuyAHero(int.Parse(GPI.GetNo()));
						this.BuyHeroComplete();
					}
				}
				else if(market.Equals("PetMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("pet", "gold", MyTreasure.mCoin, int.Parse(GPI.GetNo()), GetComponent<ConfirmBuy>(), -1));
					} else {
						SFLocalBase.GetSingle().BuyAPet(int.Parse(GPI.GetNo()));
						this.BuyPetComplete();
					}
	
				}
				else if(market.Equals("ClothMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("generalProp", "gold", MyTreasure.mCoin, int.Parse("4"+MarketItem.ChaChoice+(int.Parse(GCPI.GetNo())-1)), GetComponent<ConfirmBuy>(), 0));
					} else {
						SFLocalBase.GetSingle().BuyACloth(MarketItem.ChaChoice, int.Parse(GCPI.GetNo()));
						this.BuyClothComplete();
					}
				}
				else if(market.Equals("VehicleMarket"))
				{
					if(!SFPlayerDataManager.isTouristMode()) {
						StartCoroutine(SFNetBase.GetManager().Buy("generalProp", "gold", MyTreasure.mCoin, int.Parse("3"+GPI.GetNo()), GetComponent<ConfirmBuy>(), 3));
					} else {
						SFLocalBase.GetSingle().BuyAAirplane(int.Parse(GPI.GetNo()));
						this.BuyViticalComplete();
					}
				}
				IsEnough=true;
			}
			break;
		}
		return IsEnough;
	}
	
	/// <summary>
	/// Supply-market context; BuyButton and mItem are left as they were.
	/// </summary>
	public void SetButton(string many,string price,string who,string market)
	{
		this.many=many;
		fee=price;
		this.who=who;
		mMarket=market;
	}
	
	public void SetButton(Transform mbutton,string item,string market)
	{
		mItem=item;
		BuyButton=mbutton;
		mMarket=market;
	}
	
	/// <summary>
	/// Food-market context; intro is later parsed as the spirit gain.
	/// </summary>
	public void SetButton(Transform mbutton,string item,string market,string intro)
	{
		mIntro=intro;
		mItem=item;
		BuyButton=mbutton;
		mMarket=market;
	}
	
	private Texture2D LoadPic(string path)
	{
		return Resources.Load(path,typeof(Texture2D))as Texture2D;
	}
	
	/// <summary>
	/// Finishes a hero purchase, called directly in tourist mode and public for outside callers. It
	/// needs rb and GPI from the CharacterMarket branch of GetButtonScript. The price becomes "P0"
	/// and is re-split. The hero becomes the current choice, its outfit resets to cloth 1, and the
	/// panel text is refreshed.
	/// </summary>
	public void BuyHeroComplete()
	{
		GPI.SetPrice("P0");
		rb.UpdatePriceItem();
		
		MarketItem.ChaChoice=int.Parse(GPI.GetNo());
		MarketItem.ClothChoice=1;
		SFNetBase.GetManager().Hero_ChoseDateLocal(MarketItem.ChaChoice);
		
		MarketItem.AnimChoice=int.Parse(GPI.GetNo());
		StaticObject.Introduction.text=GPI.GetIntroduction();
		StaticObject.TitleName.text=GPI.GetName();
		GPI.sc.Init();
		SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
		if(MarketContainer.localScale.x==1f)
		{
			ChaSprite.sortingOrder=1;
		}
	}
	
	/// <summary>
	/// Finishes a pet purchase; it needs pr and GPI from the PetMarket branch of GetButtonScript.
	/// It selects the pet, loads "PetPic/&lt;no&gt;/1", and refreshes the panel.
	/// </summary>
	public void BuyPetComplete()
	{
		GPI.SetPrice("P0");
		pr.UpdatePriceItem();
		
		MarketItem.PetChoice=int.Parse(GPI.GetNo());
		SFNetBase.GetManager().Pet_ChoseDataLocal(MarketItem.PetChoice);
		
		string PicPath="PetPic/"+MarketItem.PetChoice+"/1";
		StaticObject.ShowPic.mainTexture=LoadPic(PicPath);
		StaticObject.ShowPic.MakePixelPerfect();
		StaticObject.Introduction.text=GPI.GetIntroduction();
		StaticObject.TitleName.text=GPI.GetName();
		GPI.sc.Init();
		SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
		// Reached only if the panel number parsed to 0. The choice is re-read from the buy
		// button's own panel and the view is rebuilt at unit scale.
		if(MarketItem.PetChoice==0)
		{
			MarketItem.PetChoice=int.Parse(BuyButton.GetComponentInParent<GetPanelInfo>().GetNo());
			BuyButton.GetComponentInParent<SpriteChange>().Init();
			StaticObject.ShowPic.mainTexture=Resources.Load("PetPic/"+MarketItem.PetChoice+"/1")as Texture2D;
			StaticObject.ShowPic.MakePixelPerfect();
			StaticObject.ShowPic.transform.localScale=new Vector3(1f,1f,0f);
			StaticObject.Introduction.text=ClientStaticArray.PetFuntion[MarketItem.PetChoice-1].ToString();
			StaticObject.TitleName.text=BuyButton.GetComponentInParent<GetPanelInfo>().GetName();
		}
	}
	
	/// <summary>
	/// Cloth purchases only reset the price and show the tip. No current choice is changed.
	/// </summary>
	public void BuyClothComplete()
	{
		GCPI.SetPrice("P0");
		cbb.UpdatePriceItem();
		SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
	}
	
	/// <summary>
	/// Finishes a vehicle purchase; it needs vbb and GPI from the VehicleMarket branch of
	/// GetButtonScript. It selects the vehicle and shows "VehPic/&lt;no&gt;".
	/// </summary>
	public void BuyViticalComplete()
	{
		GPI.SetPrice("P0");
		vbb.UpdatePriceItem();
		
		MarketItem.VehChoice=int.Parse(GPI.GetNo());
		SFNetBase.GetManager().aircraft_ChoseDataLocal(MarketItem.VehChoice);
		
		string PicPath="VehPic/"+MarketItem.VehChoice;
		StaticObject.ShowPic.mainTexture=LoadPic(PicPath);
		StaticObject.ShowPic.MakePixelPerfect();
		StaticObject.Introduction.text=GPI.GetIntroduction();
		StaticObject.TitleName.text=GPI.GetName();
		GPI.sc.Init();
		SFTipeManager.GetManager().GetPurchaseSuccessTip(new Vector3(0, 0, 0));
		if(MarketItem.VehChoice==0)
		{
			MarketItem.VehChoice=int.Parse(BuyButton.GetComponentInParent<GetPanelInfo>().GetNo());
			BuyButton.GetComponentInParent<SpriteChange>().Init();
			StaticObject.ShowPic.mainTexture=Resources.Load("VehPic/"+MarketItem.VehChoice)as Texture2D;
			StaticObject.ShowPic.MakePixelPerfect();
			StaticObject.ShowPic.transform.localScale=new Vector3(1f,1f,0f);
			StaticObject.Introduction.text=SetWhenLogin.c_jd["VehicleMarket"][MarketItem.VehChoice-1]["funtion"].ToString();
			StaticObject.TitleName.text=BuyButton.GetComponentInParent<GetPanelInfo>().GetName();
		}
	}
}
