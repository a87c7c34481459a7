/*
 * Holds the scene's shared UI references and the grand prize table, exposing itself through a
 * static accessor that Awake sets. Awake finds widgets by object name, loads reward icons from
 * Resources, hides the tip, fail and confirm windows, and fills the table. CreateNewGrandPrix then
 * publishes the first prize the player does not yet own to LuckDrawClick and TimesDrawBingo, and
 * shows its picture, name and description.
 */
using UnityEngine;

public class LuckSceneManager : MonoBehaviour 
{
	private static LuckSceneManager single;

	/// <summary>
	/// A value type, so publishing an entry hands out a copy rather than a shared reference.
	/// </summary>
	public struct GrandPrix
	{
		public string Type;
		public string Detail;
		public int DrawTimer;
	}
	public GrandPrix[] grandPrix;
	public Texture2D HeartTexture;
	public Texture2D CoinTexture;
	public Texture2D DiamTexture;
	public UILabel FTipText;
	public UITexture FTipTexture;
	public UITexture TipTexture;
	public Transform Tip;
	public Transform FTip;
	public TweenAlpha ConfirmTweenAlpha;
	public TweenScale ConfirmTweenScale;
	public ShowConfirmWindow scw;

	public UITexture GrandPrixShow;
	public UILabel GrandPrixName;
	public UILabel GrandPrixFuntion;

	/// <summary>
	/// Returns null until Awake has run on the scene's instance.
	/// </summary>
	public static LuckSceneManager Single()
	{		
		return single;
	}
	public void CreateNewGrandPrix()
	{
		// Entries are tried in table order, so earlier prizes are offered first. If the player
		// already owns every one, nothing is published, and the previous prize and display stay as
		// they were.
		for (int i = 0; i < Single().grandPrix.Length; i++) 
		{
			string type = Single().grandPrix [i].Type;
			string detail = Single().grandPrix [i].Detail;
			if (WhetherExisted(type,detail) == false) 
			{
				LuckDrawClick.grandPrix = Single().grandPrix [i];
				TimesDrawBingo.grandPrix = Single().grandPrix [i];
				
				TipTexture.mainTexture=LuckdrawManager.GetSingle().GetLuckDrawPic(type,detail);
				TipTexture.MakePixelPerfect();

				GrandPrixShow.mainTexture=LuckdrawManager.GetSingle().GetLuckDrawPic(type,detail);
				// The info array is read as the name at index 0 and the description at index 1.
				string[] LuckInfo=LuckdrawManager.GetSingle().GetLuckDrawInfo (type,detail);
				GrandPrixName.text=LuckInfo[0];					
				GrandPrixFuntion.text=LuckInfo[1];
				break;
			}
		}
	}
	private bool WhetherExisted(string item, string detail)
	{
		return LuckdrawManager.GetSingle().LuckCheckWhetherExist (item, detail);
	}

	void Awake()
	{
		single=GetComponent<LuckSceneManager>();
		ConfirmTweenAlpha=GameObject.Find("Mask").GetComponent<TweenAlpha>();
		ConfirmTweenScale=GameObject.Find("ConnConfirmWin").GetComponent<TweenScale>();
		scw=GetComponent<ShowConfirmWindow>();
		GrandPrixShow=GameObject.Find("GrandPrixShow").GetComponent<UITexture>();
		GrandPrixName=GameObject.Find("GrandPrixName").GetComponent<UILabel>();
		GrandPrixFuntion=GameObject.Find("GrandPrixFuntion").GetComponent<UILabel>();
		Tip=GameObject.Find("Tip").transform;
		FTip=GameObject.Find("Fail").transform;
		// These child lookups rely on Tip and Fail each having a Pic child, and on Fail also
		// having a Text child.
		FTipText=FTip.FindChild("Text").GetComponent<UILabel>();
		FTipTexture=FTip.FindChild("Pic").GetComponent<UITexture>();
		TipTexture=Tip.FindChild("Pic").GetComponent<UITexture>();
		HeartTexture=Resources.Load("UIPic/heart",typeof(Texture2D)) as Texture2D;
		CoinTexture=Resources.Load("UIPic/coin",typeof(Texture2D)) as Texture2D;
		DiamTexture=Resources.Load("UIPic/diamond",typeof(Texture2D)) as Texture2D;
		// Hidden at start; LuckDrawClick's Update turns the tips on and off.
		Tip.gameObject.SetActive(false);
		FTip.gameObject.SetActive(false);
		ConfirmTweenAlpha.gameObject.SetActive(false);
		ConfirmTweenScale.gameObject.SetActive(false);
		// Every entry needs 20 paid draws for a guaranteed win.
		grandPrix = new GrandPrix[11];
		grandPrix [0].Type = "weapon";
		grandPrix [0].Detail = "QLD";		
		grandPrix [0].DrawTimer = 20; 
		grandPrix [1].Type = "weapon";
		grandPrix [1].Detail = "YQ";		
		grandPrix [1].DrawTimer = 20; 
		grandPrix [2].Type = "armor";
		grandPrix [2].Detail = "BW";		
		grandPrix [2].DrawTimer = 20; 
		grandPrix [3].Type = "weapon";
		grandPrix [3].Detail = "SJ";		
		grandPrix [3].DrawTimer = 20; 
		grandPrix [4].Type = "weapon";
		grandPrix [4].Detail = "SM";		
		grandPrix [4].DrawTimer = 20; 
		grandPrix [5].Type = "armor";
		grandPrix [5].Detail = "ZY";		
		grandPrix [5].DrawTimer = 20; 
		grandPrix [6].Type = "armor";
		grandPrix [6].Detail = "DG";
		grandPrix [6].DrawTimer = 20; 
		grandPrix [7].Type = "weapon";
		grandPrix [7].Detail = "KSF";
		grandPrix [7].DrawTimer = 20; 
		grandPrix [8].Type = "armor";
		grandPrix [8].Detail = "ZF";
		grandPrix [8].DrawTimer = 20; 
		grandPrix [9].Type = "armor";
		grandPrix [9].Detail = "YXY";		
		grandPrix [9].DrawTimer = 20; 
		grandPrix [10].Type = "weapon";
		grandPrix [10].Detail = "AHHJ";
		grandPrix [10].DrawTimer = 20;
	}
}
