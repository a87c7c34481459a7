/*
 * Runs a seven-day login reward cycle, stored in PlayerPrefs under keys prefixed with MyInfo.MyId.
 * Awake compares today with the stored date of the last claim and decides whether to show the
 * reward UI. GetTheReward pays the entry for the current streak position and advances the streak.
 * It then saves today as the new claim date.
 */
using UnityEngine;

using System.Collections.Generic;

public class SFLoginReward : MonoBehaviour 
{
	static SFLoginReward m_LR;
	
	/// <summary>
	/// The first letter picks coins (C) or diamonds (D) in GetReward, and the rest is the amount.
	/// Times 1 to 7 index this list.
	/// </summary>
	private string[] RewardList = new string[] {"C2500","D18","C3000","D28","C4000","C5500","D38"};
	
	private int day;
	
	void Awake() 
	{
		m_LR = GetComponent<SFLoginReward>();
		day = System.DateTime.Today.Day;
		
		// A stored Day of 0 means no claim has been recorded. That case starts a new streak, which
		// also avoids building a DateTime from zero values.
		if (PlayerPrefs.GetInt(MyInfo.MyId + "Day") != 0)
		{
			int daysSince = (System.DateTime.Today - new System.DateTime(PlayerPrefs.GetInt(MyInfo.MyId + "Year"), PlayerPrefs.GetInt(MyInfo.MyId + "Month"), PlayerPrefs.GetInt(MyInfo.MyId + "Day"))).Days;

			if (daysSince == 1)
			{
				// Exactly one day later, the streak continues, so Times is kept.
				CanGetReward();
			}
			else if (daysSince > 1)
			{
				// A gap of more than one day restarts the streak at 1.
				ReSignIn();
			}
			else if (daysSince < 0)
			{
				// 把日期拆分比较。。。
				if (System.DateTime.Today.Month - PlayerPrefs.GetInt(MyInfo.MyId + "Month") > 0)
				{
					CanGetReward();
				}
				
				else if (System.DateTime.Today.Year - PlayerPrefs.GetInt(MyInfo.MyId + "Year") > 0)
				{
					CanGetReward();
				}	
			}
		}
		else
		{
			// 初始化然后就可领了
			ReSignIn();
		}
	}
	
	void CanGetReward()
	{
		transform.FindChild("UI").gameObject.SetActive(true);
		Transform temp = transform;
		// Times is the 1-based streak day. Its cell gets the highlight texture, and a missing cell
		// is skipped.
		int i = GetLoginDay();
		
		if (temp.FindChild("UI").FindChild("cell" + i ) )
		{
			UITexture logo = temp.FindChild("UI").FindChild("cell" + i).GetComponent<UITexture>();
			logo.mainTexture = Resources.Load("UIPic/CellChange", typeof(Texture2D)) as Texture2D;
		}
	}

	public static SFLoginReward GetManager()
	{
		return m_LR;
	}
	
	public void GetTheReward()
	{
		// Times must be 1 to 7 here. For example, Times 3 pays "D28", and Times 7 pays "D38" and
		// then wraps to 0, so the increment below makes it 1.
		GetReward(RewardList[PlayerPrefs.GetInt(MyInfo.MyId + "Times")-1]);
		
		if (PlayerPrefs.GetInt(MyInfo.MyId + "Times") >= 7)
		{
			PlayerPrefs.SetInt(MyInfo.MyId + "Times", 0);
		}
		
		PlayerPrefs.SetInt(MyInfo.MyId + "Times" , PlayerPrefs.GetInt(MyInfo.MyId + "Times") + 1 );
		PlayerPrefs.SetInt(MyInfo.MyId + "Day" , day);
		PlayerPrefs.SetInt(MyInfo.MyId + "Month" , System.DateTime.Today.Month);
		PlayerPrefs.SetInt(MyInfo.MyId + "Year" , System.DateTime.Today.Year);
		transform.FindChild("UI").gameObject.SetActive(false);
	}
	
	void ReSignIn()
	{
		PlayerPrefs.SetInt(MyInfo.MyId + "Times" , 1);
		PlayerPrefs.SetInt(MyInfo.MyId + "Day" , day);
		PlayerPrefs.SetInt(MyInfo.MyId + "Month" , System.DateTime.Today.Month);
		PlayerPrefs.SetInt(MyInfo.MyId + "Year" , System.DateTime.Today.Year);
		CanGetReward();
	}
	
	public void GetReward(string reward)
	{
		string rewardType = reward.Substring(0, 1);
		// "C2500" gives type "C" and the amount 2500. A non-numeric tail makes Parse throw.
		int rewardNum = System.Int32.Parse(reward.Substring(1));
		
		switch (rewardType)
		{
			case "C" :
			MyInfo.SetMyTreasure("coin", rewardNum);
			// The label shows the new coin total, and that total, not the amount added, is what
			// gets saved to the server or, in tourist mode, locally.
			FindMyObject.Single().coin.SetText(MyTreasure.mCoin.ToString());
			
			if (!SFPlayerDataManager.isTouristMode())
			{
				StartCoroutine(SFNetBase.GetManager().BuyGold(MyTreasure.mCoin));
			}
			else
			{
				SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin);
			}
			
			break;
			case "D" :
			MyInfo.SetMyTreasure("diamond", rewardNum);
			FindMyObject.Single().diam.SetText(MyTreasure.mDiamond.ToString());
			
			if (!SFPlayerDataManager.isTouristMode())
			{
				StartCoroutine(SFNetBase.GetManager().SubmitDiamonToServer(MyTreasure.mDiamond));
			}
			else
			{
				SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
			}
			
			break;
		}	
	}
	
	public int GetLoginDay()
	{
		return PlayerPrefs.GetInt(MyInfo.MyId + "Times");
	}
}
