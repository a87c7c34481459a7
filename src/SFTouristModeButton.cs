/*
 * Guest-mode login button. On a click, it plays feedback and then checks the "FirstTime" pref. If
 * that pref is empty, it shows a confirm Tip and a Return control; otherwise it logs in at once.
 * Clicking Tip logs in, and clicking Return only hides both. Login seeds starting resources on the
 * first launch and sends the first launch to TrainingBase and later ones to Menu. It then copies
 * the local save into MyTreasure and MarketItem and switches SFPlayerDataManager to tourist mode.
 */
using UnityEngine;

public class SFTouristModeButton : SFTouchSystem
{
	private GameObject Tip;
	private GameObject Return;

	void Start ()
	{
		// The "Tip" and "Return" children must exist under this object, or FindChild returns null
		// and this line throws.
		Tip = transform.FindChild("Tip").gameObject;
		Tip.SetActive(false);
		Return = transform.FindChild("Return").gameObject;
		Return.SetActive(false);
	}

	void Update ()
	{

		if(Input.GetMouseButtonDown(0))
		{
	       if(OnTouch(this.collider2D,Input.mousePosition))
			{
				SFButtonTouchEffect.GetManager().TouchEffect(transform.position, Vector3.one);
				SFTipeManager.GetManager().GetUserInfoTip(Vector3.zero) ;
				this.audio.Play();
				if(string.IsNullOrEmpty(PlayerPrefs.GetString("FirstTime")))
				{
					if(!Tip.activeSelf)
					{
						// SFScaleToShow is added only when Tip is hidden, so repeated clicks while
						// it is showing do not stack animations.
						Tip.AddComponent<SFScaleToShow>() ;
					}
					Tip.SetActive(true) ;
					Return.SetActive(true);
				}else
				{
					Login() ;
					SetInClient.GetSingle().Init() ;
				}
			}
			// Tip and Return are tested on the same mouse press as the main button.
			if(OnTouch(Tip.collider2D,Input.mousePosition))
			{
				Tip.SetActive(false) ;
				Return.SetActive(false);
				Login() ;
				SetInClient.GetSingle().Init() ;
			}if(OnTouch(Return.collider2D,Input.mousePosition))
			{
				Tip.SetActive(false) ;
				Return.SetActive(false);
			}
		}

	}
	void Login()
	{
		// An empty "FirstTime" marks a first launch. It is set to "No" so that every later login
		// goes to Menu instead.
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("FirstTime")))
		{
			PlayerPrefs.SetString("FirstTime","No");
			SFTransiteScene.NextScene = "TrainingBase";
			// Application.LoadLevel takes effect at the end of the frame, so the seeding and
			// copying below still run first.
			Application.LoadLevel("TransitScene");
			SFLocalBase.GetSingle().SetCoin(30000);
			SFLocalBase.GetSingle().SetDiamond(19);
			SFLocalBase.GetSingle().SetHeart(5);
		}else
		{
			SFTransiteScene.NextScene = "Menu";
			Application.LoadLevel("TransitScene");
		}

		// Runs after seeding, so a first launch picks up the starting coins, diamonds and hearts.
		MyTreasure.mHeart = SFLocalBase.GetSingle().GetHeart() ;
		MyTreasure.mCoin = SFLocalBase.GetSingle().GetCoin() ;
		MyTreasure.mDiamond = SFLocalBase.GetSingle().GetDiamond() ;
		
		MarketItem.ChaChoice = SFLocalBase.GetSingle().GetChoseHeroID() ;
		MarketItem.PetChoice = SFLocalBase.GetSingle().GetPetChoseID() ;
		MarketItem.ClothChoice = SFLocalBase.GetSingle().GetChoseClothID() ;
		MarketItem.VehChoice = SFLocalBase.GetSingle().GetAirChoseID() ;
		
		// The displayed choices start out equal to the chosen hero, pet and vehicle.
		MarketItem.AnimChoice = MarketItem.ChaChoice;
		MarketItem.PetShowChoice = MarketItem.PetChoice;
		MarketItem.VehShowChoice = MarketItem.VehChoice;
		// SFScoreManager checks this tourist-mode state to decide between local saves and the
		// server.
		SFPlayerDataManager.TouristMode();
	}
	
}
