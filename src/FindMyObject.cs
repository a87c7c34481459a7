/*
 * Collects the market scene's shared UI pieces into one static instance that other scripts read
 * through Single(). These include the market panels, the coin and diamond confirm windows with
 * their tweens, labels and buttons, the raise view, and the treasure counters. Awake finds each
 * piece by object name, then hides the confirm windows, the raise view, their masks and the
 * connection window. Readers such as FoodBuyBtn fetch these references in their Start, so they
 * rely on this Awake having run first.
 */
using UnityEngine;

public class FindMyObject : MonoBehaviour {
	
	public WAMarketViewInit WeaponViewInit;
	public WAMarketViewInit ArmorViewInit;
	public Transform CharacterMarket;
	public Transform PetMarket;
	public Transform VehicleMarket;
	public Transform ClothScrollView;
	public Transform CoinConfirm;
	public Transform DiamConfirm;
	public Transform RaiseView;
	public TweenAlpha CoinAlpha;
	public TweenScale CoinScale;
	public TweenAlpha DiamAlpha;
	public TweenScale DiamScale;
	public TweenAlpha RaiseAlpha;
	public TweenScale RaiseScale;
	public mTreasure coin;
	public mTreasure diam;
	public mTreasure heart;
	public TurnToSupply tts;
	
	
	public UILabel CoinLabel;
	public UILabel DiamLabel;
	
	public ConfirmBuy CoinCB;
	public ConfirmBuy DiamCB;
	
	public RaisePanelInfo rpi;
	
	public ShowConfirmWindow scw;
	public InteractiveClass IC;
	
	public TweenScale FTR;
	
	public TweenScale ConnTs;
	public TweenAlpha ConnTa;

	public Transform MarketContainer;
	
	
	public TweenScale RaiseTs;
	public TweenAlpha RaiseTa;
	
	public UILabel SupplyLabel;
	
	public SpriteRenderer ChaSprite;
	
	
	/// <summary>
	/// Set in Awake, so Single returns null before any FindMyObject has woken. If several exist,
	/// each Awake overwrites it and the last one wins.
	/// </summary>
	static FindMyObject MySingle;
	
	
	public static FindMyObject Single(){
		
		return MySingle;
	}
	
	void Awake(){
		
		// GetComponent on this object returns this same component, so this line just stores the
		// instance.
		MySingle = GetComponent<FindMyObject>();
		
		scw = transform.GetComponent<ShowConfirmWindow>();
		
		// GameObject.Find only sees active objects, so every lookup must run before the
		// SetActive(false) calls at the end of Awake. A name that is not found throws a
		// NullReferenceException when .transform or GetComponent is used on the result.
		MarketContainer = GameObject.Find("MarketContainer").transform;
		
		CharacterMarket = GameObject.Find("CharacterMarket").transform;
		PetMarket = GameObject.Find("PetMarket").transform;
		VehicleMarket = GameObject.Find("VehicleMarket").transform;
		ClothScrollView = GameObject.Find("ClothScrollView").transform;
		
		WeaponViewInit = GameObject.Find("WeaponScrollView").GetComponent<WAMarketViewInit>();
		ArmorViewInit = GameObject.Find("ArmorScrollView").GetComponent<WAMarketViewInit>();
		
		SupplyLabel = GameObject.Find("SupplyLabel").GetComponent<UILabel>();
		ChaSprite = GameObject.Find("ShowChaAnim").GetComponent<SpriteRenderer>();
		
		coin = GameObject.Find("coinnum").GetComponent<mTreasure>();
		diam = GameObject.Find("diamnum").GetComponent<mTreasure>();
		heart = GameObject.Find("heartnum").GetComponent<mTreasure>();
		
		tts = GameObject.Find("ConnConfirmButton").GetComponent<TurnToSupply>();
		Transform temp = GameObject.Find("ConnConfirmWin").transform;
		ConnTs = temp.GetComponent<TweenScale>();
		// Each popup's dimming mask is a sibling named Mask under that popup's parent.
		ConnTa = temp.parent.FindChild("Mask").GetComponent<TweenAlpha>();
		
		temp = GameObject.Find("RaiseView").transform;
		RaiseTs = temp.GetComponent<TweenScale>();
		RaiseTa = temp.parent.FindChild("Mask").GetComponent<TweenAlpha>();
		
		CoinConfirm = GameObject.Find("CoinConfirmWin").transform;
		DiamConfirm = GameObject.Find("DiamConfirmWin").transform;
		
		// temp holds RaiseView again and keeps it for the rest of Awake. It supplies the raise
		// panel, RaiseAlpha and RaiseScale, and is the object hidden below.
		temp = GameObject.Find("RaiseView").transform;
		rpi = temp.FindChild("RaisePanel").GetComponent<RaisePanelInfo>();
		
		IC = GameObject.Find("FoodMarket").GetComponent<InteractiveClass>();
		
		FTR = GameObject.Find("FoodContainer").GetComponent<TweenScale>();
		
		CoinAlpha = CoinConfirm.parent.FindChild("Mask").GetComponent<TweenAlpha>();
		CoinScale = CoinConfirm.GetComponent<TweenScale>();
		CoinLabel = CoinConfirm.FindChild("Label").GetComponent<UILabel>();
		
		DiamAlpha = DiamConfirm.parent.FindChild("Mask").GetComponent<TweenAlpha>();
		DiamScale = DiamConfirm.GetComponent<TweenScale>();
		DiamLabel = DiamConfirm.FindChild("Label").GetComponent<UILabel>();
		
		RaiseAlpha = temp.parent.FindChild("Mask").GetComponent<TweenAlpha>();
		RaiseScale = temp.GetComponent<TweenScale>();
		
		CoinCB = CoinConfirm.FindChild("ConfirmButton").GetComponent<ConfirmBuy>();
		DiamCB = DiamConfirm.FindChild("DiamondButton").GetComponent<ConfirmBuy>();
		
		// Hiding comes last so the name lookups above can still find these objects. The scene then
		// starts with every popup and its mask closed.
		CoinConfirm.gameObject.SetActive(false);
		DiamConfirm.gameObject.SetActive(false);
		temp.gameObject.SetActive(false);
		
		CoinAlpha.gameObject.SetActive(false);
		DiamAlpha.gameObject.SetActive(false);
		RaiseAlpha.gameObject.SetActive(false);
		
		ConnTs.gameObject.SetActive(false);
		ConnTa.gameObject.SetActive(false);
	}
	
}
