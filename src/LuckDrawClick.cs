/*
 * Runs a paid draw on click: it passes a 30-diamond cost, then awards the current grand prize or a
 * small random reward. The grand prize comes either on a guaranteed draw count or by chance. The
 * static haveClicked flag locks out further draws and the menu button until Update's timer hides
 * the result tip. The static paidDraws counts paid draws across instances until a grand prize is won.
 * References and the first grand prize come from LuckSceneManager, whose Awake must already have
 * run.
 */
using UnityEngine;

public class LuckDrawClick : MonoBehaviour 
{
	Transform Tip;
	Transform FTip;
	UILabel FlipText;
	UITexture FTipTexture;
	Texture2D HeartTexture;
	Texture2D CoinTexture;
	Texture2D DiamTexture;
	public static bool haveClicked;
	float time=0;
	bool success=false;
	bool fail=false;
	TweenAlpha ConfirmTweenAlpha;
	TweenScale ConfirmTweenScale;
	ShowConfirmWindow MyConfirmWin;
	UITexture TipTexture;
	/// <summary>
	/// The first grand prize's draw count, cached from grandPrix when Start runs.
	/// </summary>
	private static int drawTimer = 0;
	public static LuckSceneManager.GrandPrix grandPrix;
	static int paidDraws=0;

	void Start () 
	{
		MyConfirmWin=LuckSceneManager.Single().scw;
		Tip=LuckSceneManager.Single().Tip;
		FTip=LuckSceneManager.Single().FTip;
		FlipText=LuckSceneManager.Single().FTipText;
		FTipTexture=LuckSceneManager.Single().FTipTexture;
		HeartTexture=LuckSceneManager.Single().HeartTexture;
		CoinTexture=LuckSceneManager.Single().CoinTexture;
		DiamTexture=LuckSceneManager.Single().DiamTexture;
		ConfirmTweenAlpha=LuckSceneManager.Single().ConfirmTweenAlpha;
		ConfirmTweenScale=LuckSceneManager.Single().ConfirmTweenScale;
		TipTexture=LuckSceneManager.Single().TipTexture;
		LuckSceneManager.Single().CreateNewGrandPrix();
		UpdateHighestDrawTimer();
	}

	private void UpdateHighestDrawTimer()
	{
		drawTimer = grandPrix.DrawTimer;
	}

	void Update()
	{
		// success and fail share one time counter; the win tip stays up for 5 seconds, after which
		// a new grand prize is chosen.
		if(success==true)
		{
			if(time<5)
			{
				time+=Time.deltaTime;
				Tip.gameObject.SetActive(true);
			}
			else
			{
				time=0;
				success=false;
				haveClicked=false;
				Tip.gameObject.SetActive(false);
				LuckSceneManager.Single().CreateNewGrandPrix();
			}
		}
		if(fail==true)
		{
			if(time<2)
			{
				time+=Time.deltaTime;
				FTip.gameObject.SetActive(true);
			}
			else
			{
				time=0;
				fail=false;
				haveClicked=false;
				FTip.gameObject.SetActive(false);				
			}
		}
	}

	void OnClick()
	{
		if(haveClicked==false)
		{
			haveClicked=true;

			// With too few diamonds the confirm window opens and haveClicked stays true, so it
			// must be cleared elsewhere, such as by RefreshHaveClicked.
			if(MyTreasure.mDiamond>=30)
			{
				paidDraws++;
				LuckdrawManager.GetSingle().LuckDraw("diamond","-30");
			}
			else
			{
				MyConfirmWin.ShowConfirmWin(ConfirmTweenScale,ConfirmTweenAlpha);
				return;
			}
			Debug.Log(paidDraws.ToString());
			// Once the paid-draw count reaches the prize's DrawTimer the prize is guaranteed, and
			// Success resets the count to zero.
			if(LuckdrawManager.GetSingle().LuckCheckWhetherExist(grandPrix.Type,grandPrix.Detail))
			{
				Fail();
			}
			else if(paidDraws==grandPrix.DrawTimer)
			{
				success=true;
				Success(grandPrix.Type,grandPrix.Detail);
			}
			else
			{
				LuckTry(grandPrix.DrawTimer);
			}
		}
	}

	void LuckTry(int DrawTimer)
	{
		int roll=Random.Range(0,DrawTimer);
		Debug.Log(DrawTimer.ToString()+"             " + roll);
		// Random.Range with ints excludes the upper bound, so only the value DrawTimer - 1 wins;
		// with 20 that is a 1 in 20 chance.
		if(roll <DrawTimer - 1)
		{
			Fail();
		}
		else
		{
			success=true;
			Success(grandPrix.Type,grandPrix.Detail);
		}
	}

	void Success(string Type,string detail)
	{
		paidDraws=0;
		Debug.Log("抽中特等奖:"+Type+detail);
		LuckdrawManager.GetSingle().LuckDraw(Type,detail);
	}

	void Fail()
	{	

		// Rolls 0-2 give diamonds (30%), 3-4 hearts (20%) and 5-9 coins (50%). Amounts are 20-49,
		// 8-9 and 1000-1999, because each upper bound is exclusive.
		int LuckType=Random.Range(0 , 10);
		if(LuckType < 3)
		{
			LuckType = 0;
		}
		else if(LuckType < 5 )
		{
			LuckType = 1;
		}
		else
		{
			LuckType = 2;
		}
		switch(LuckType)
		{
		case 0:
			int LuckDiamTime=Random.Range(20,50);
			FTipTexture.mainTexture=DiamTexture;
			FTipTexture.MakePixelPerfect();
			FlipText.text="+ "+LuckDiamTime.ToString();
			LuckdrawManager.GetSingle().LuckDraw("diamond",LuckDiamTime.ToString());
			Debug.Log("抽中"+LuckDiamTime+"钻石");
			break;
		case 1:
			int LuckHeartTime=Random.Range(8,10);
			FTipTexture.mainTexture=HeartTexture;
			FTipTexture.MakePixelPerfect();
			FlipText.text="+ "+LuckHeartTime.ToString();
			LuckdrawManager.GetSingle().LuckDraw("heart",LuckHeartTime.ToString());
			Debug.Log("抽中"+LuckHeartTime+"桃");
			break;
		case 2:
			int LuckCoinTime=Random.Range(1000,2000);
			FTipTexture.mainTexture=CoinTexture;
			FTipTexture.MakePixelPerfect();
			FlipText.text="+ "+LuckCoinTime.ToString();
			LuckdrawManager.GetSingle().LuckDraw("coin",LuckCoinTime.ToString());
			Debug.Log("抽中"+LuckCoinTime+"金币");
			break;
		}
		fail=true;
	}
}
