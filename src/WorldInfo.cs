/*
 * The world ranking page, laid out as WeiboInfo's: rows are this object's first children, each
 * with a "Name" label, a "Score" label and an "Avatar" texture, AmmountPerPage to a page. cirNum
 * is the list position of the first row shown, and pageNum is the page count. Show builds the list
 * in TankInfoArray's World arrays. It takes the players the scene's PKInfo holds, adds the
 * signed-in player with the best score known, and sorts everyone by score, high to low.
 */
using UnityEngine;

public class WorldInfo : MonoBehaviour
{
	public int AmmountPerPage = 10;
	
	[HideInInspector]
	public int pageNum = 1;
	[HideInInspector]
	public int cirNum;
	
	void BuildList ()
	{
		PKInfo pk = PKInfo.instance;
		int others = 0;
		if(pk != null && pk.Nickname != null)
			others = pk.Nickname.Length;
		bool signedIn = !string.IsNullOrEmpty(MyInfo.MyName);
		
		SFArray.MyListCell[] cell = new SFArray.MyListCell[others + (signedIn ? 1 : 0)];
		for (int i = 0; i < others; i++)
		{
			cell[i].name = pk.Nickname[i];
			if(pk.Scores != null && i < pk.Scores.Length)
				cell[i].score = pk.Scores[i];
			if(pk.Avatar != null && i < pk.Avatar.Length)
				cell[i].avatar = pk.Avatar[i] as Texture2D;
		}
		if(signedIn)
		{
			// The friends list holds the best score of this session; MyScore is the best at login.
			int me = MyInfo.MyNo - 1;
			cell[others].name = MyInfo.MyName;
			cell[others].score = MyInfo.MyScore;
			if(MyInfo.TankScore != null && me >= 0 && me < MyInfo.TankScore.Length && MyInfo.TankScore[me] > MyInfo.MyScore)
				cell[others].score = MyInfo.TankScore[me];
			if(MyInfo.TankAvatar != null && me >= 0 && me < MyInfo.TankAvatar.Length)
				cell[others].avatar = MyInfo.TankAvatar[me];
		}
		
		// Insertion sort, high to low; equal scores keep their order.
		for (int i = 1; i < cell.Length; i++)
		{
			SFArray.MyListCell temp = cell[i];
			int j = i - 1;
			while(j >= 0 && cell[j].score < temp.score)
			{
				cell[j + 1] = cell[j];
				j--;
			}
			cell[j + 1] = temp;
		}
		
		TankInfoArray.WorldName = new string[cell.Length];
		TankInfoArray.WorldScore = new int[cell.Length];
		TankInfoArray.WorldAvatar = new Texture2D[cell.Length];
		for (int i = 0; i < cell.Length; i++)
		{
			TankInfoArray.WorldName[i] = cell[i].name;
			TankInfoArray.WorldScore[i] = cell[i].score;
			TankInfoArray.WorldAvatar[i] = cell[i].avatar;
		}
		
		pageNum = (cell.Length + AmmountPerPage - 1) / AmmountPerPage;
		if(pageNum < 1)
			pageNum = 1;
	}
	
	public void Show ()
	{
		BuildList();
		int count = TankInfoArray.WorldName.Length;
		for (int i = 0; i < AmmountPerPage && i < transform.childCount; i++)
		{
			Transform row = transform.GetChild(i);
			int k = cirNum + i;
			if(k < count)
			{
				row.gameObject.SetActive(true);
				row.FindChild("Name").GetComponent<UILabel>().text = TankInfoArray.WorldName[k];
				row.FindChild("Score").GetComponent<UILabel>().text = TankInfoArray.WorldScore[k].ToString();
				row.FindChild("Avatar").GetComponent<UITexture>().mainTexture = TankInfoArray.WorldAvatar[k];
			}
			else
			{
				row.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Moves one page forward or back, within the first and the last page, and shows it.
	/// </summary>
	public void PageTurn (bool forward)
	{
		if(forward)
			cirNum += AmmountPerPage;
		else
			cirNum -= AmmountPerPage;
		if(cirNum > (pageNum - 1) * AmmountPerPage)
			cirNum = (pageNum - 1) * AmmountPerPage;
		if(cirNum < 0)
			cirNum = 0;
		Show();
	}
}
