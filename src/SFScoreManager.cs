/*
 * Shows the finished run's score, coins, distance and diamonds, compares the score with the stored
 * best, then saves the run's rewards and clears the run data. Online, the best score comes from
 * MyInfo. In tourist mode it comes from SFLocalBase, and each branch writes a new best
 * back. Results are sent through SFNetBase coroutines online, or written to SFLocalBase offline.
 * Clean runs last, so every read of the run values has to happen before it.
 */
using UnityEngine;

public class SFScoreManager : MonoBehaviour
{
	public SFLabel m_Score;
	public SFLabel m_Coin;
	public SFLabel m_Hightest;
	public SFLabel m_Dist;
	public SFLabel m_Diamond;
	public GameObject NewRecord;

	void Start()
	{
		m_Score.CreateNum(SFPlayerDataManager.DataManager().GetScore());
		m_Coin.CreateNum(SFPlayerDataManager.DataManager().GetCoin ());
		m_Dist.CreateNum(SFPlayerDataManager.DataManager().GetDist());
		m_Diamond.CreateNum(SFPlayerDataManager.DataManager().GetDiamond());

		if(!SFPlayerDataManager.isTouristMode())
		{
			m_Hightest.CreateNum(MyInfo.MyScore);
			// The login sets MyInfo.MyScore; a new best is kept in it, as the tourist branch keeps
			// its own, so the next run of this launch is compared with it.
			if(SFPlayerDataManager.DataManager().GetScore() > MyInfo.MyScore)
			{
				MyInfo.MyScore = SFPlayerDataManager.DataManager().GetScore();
				NewRecord.SetActive(true) ;
			}
		}else
		{
			m_Hightest.CreateNum(SFLocalBase.GetSingle().GetScore()) ;
			if(SFPlayerDataManager.DataManager().GetScore() > SFLocalBase.GetSingle().GetScore())
			{
				SFLocalBase.GetSingle().SetScore(SFPlayerDataManager.DataManager().GetScore()) ;
				NewRecord.SetActive(true) ;
			}
		}

		MyInfo.SetMyScore(SFPlayerDataManager.DataManager().GetScore());
		// Random.Range on ints excludes the maximum, so the factor is 8 or 9. Distance is divided
		// as an integer: a distance of 2500 gives 2500/1000 = 2, plus 1 is 3, so the deduction is
		// 24 or 27.
		MyInfo.DeductMyPetSpirit(Random.Range(8,10) * (SFPlayerDataManager.DataManager().GetDist() / 1000 + 1));
		// Integer division, so a distance of 2500 gives 250 experience and distances under 10 give
		// 0.
		MyInfo.SetMyPetExperience(SFPlayerDataManager.DataManager().GetDist() / 10);
		MyInfo.SetMyTreasure("diamond",SFPlayerDataManager.DataManager().GetDiamond());
		MyInfo.SetMyTreasure("coin",SFPlayerDataManager.DataManager().GetCoin ());
		if(!SFPlayerDataManager.isTouristMode())
		{
			StartCoroutine(SFNetBase.GetManager().GameOver(MarketItem.PetChoice, MyInfo.GetMyPetExperience(), MyInfo.GetMyPetSpirit()));
			StartCoroutine(SFNetBase.GetManager().BuyGold(MyTreasure.mCoin));
		}else
		{
			SFLocalBase.GetSingle().UpdatePetsExperience() ;
			SFLocalBase.GetSingle().UpdatePetsSpirit() ;
			SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond) ;
			SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin) ;
		}
		// Must stay after every GetScore, GetCoin, GetDist and GetDiamond call above.
		SFPlayerDataManager.DataManager().Clean();


	}
}
