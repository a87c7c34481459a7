/*
 * Builds the friend ranking once MyInfo has tank ids. It fills in missing scores and avatars,
 * passes the parallel arrays to SFArray, writes the returned order back into MyInfo, and then
 * refreshes the friend panel and page.
 */
using UnityEngine;

public class TankInit : MonoBehaviour {
	
	public Texture2D MyAvatar;

	SFArray InfoArr;
	
	void Start()
	{
		if (MyInfo.TankId != null)
			Init (MyInfo.TankId , MyInfo.TankName);

	}
	void Init(string[] id,string[] name)
	{
		 InfoArr = GetComponent<SFArray>();
		if(MyInfo.TankScore == null)
		{
			// Scores are made only once. Slot 0 is the player's own score, and the others come
			// from PlayerPrefs by id; a stored 0, which is also what a missing key returns, is
			// replaced by a random value from 10000 to 49999.
			MyInfo.TankScore = new int[id.Length];
			MyInfo.TankScore[0] = MyInfo.MyScore;
			for (int i = 1; i < id.Length; i++)
			{
				int storedScore = PlayerPrefs.GetInt(MyInfo.TankId[i]);
				if(storedScore != 0)
				{
					MyInfo.TankScore[i] = storedScore;
				}
				else
				{
					MyInfo.TankScore[i] = Random.Range(10000,50000);
				}
			}
		}


		for (int i = 0; i< id.Length; i++)
		{
			if(MyInfo.TankAvatar[i] == null)
			{
				MyInfo.TankAvatar[i] = MyAvatar;
			}
		}

		SFArray.MyListCell[] cells = InfoArr.CreateList(name,id,MyInfo.TankScore,MyInfo.TankAvatar);
		SFArray.MyListCell[] sortedCells = InfoArr.Sequence(cells);


		MyInfo.TankName = new string[sortedCells.Length];
		MyInfo.TankId = new string[sortedCells.Length];

		for (int i = 0; i< sortedCells.Length; i++)
		{
			MyInfo.TankName[i] = sortedCells[i].name;
			MyInfo.TankScore[i] = sortedCells[i].score;
			MyInfo.TankId[i] = sortedCells[i].id;
			MyInfo.TankAvatar[i] = sortedCells[i].avatar;
		}

		// MyNo is the 1-based rank of the entry named MyName. With duplicate names the last match
		// wins, and with no match MyNo keeps its old value.
		for (int i = 0; i < sortedCells.Length; i++) {
			if(MyInfo.TankName[i] == MyInfo.MyName)
				MyInfo.MyNo = i + 1;
		}

		WeiboInfo.GetSingle().Show();
				
		SetTankPage.GetMySetTank().GoMyPage();

		WeiboInfo.GetSingle().Show();
	}
}
