/*
 * The friends ranking page. It lists the signed-in player and the friends from MyInfo, in the
 * order TankInit leaves them (sorted by score, high to low), AmmountPerPage rows at a time. The
 * rows are this object's first children, in order. Each row has a "Name" label, a "Score" label
 * and an "Avatar" texture; a row past the end of the list is hidden. cirNum is the list position
 * of the first row shown, and pageNum is the page count (at least 1). Awake sets the static
 * accessor and counts the pages, so NextPage reads the right count whichever Start runs first.
 */
using UnityEngine;

public class WeiboInfo : MonoBehaviour
{
	public int AmmountPerPage = 10;
	
	[HideInInspector]
	public int pageNum;
	[HideInInspector]
	public int cirNum;
	
	private static WeiboInfo single;
	
	void Awake ()
	{
		single = GetComponent<WeiboInfo>();
		CountPages();
	}
	
	public static WeiboInfo GetSingle ()
	{
		return single;
	}
	
	int GetCount ()
	{
		if(MyInfo.TankName == null)
			return 0;
		return MyInfo.TankName.Length;
	}
	
	void CountPages ()
	{
		pageNum = (GetCount() + AmmountPerPage - 1) / AmmountPerPage;
		if(pageNum < 1)
			pageNum = 1;
	}
	
	public void Show ()
	{
		CountPages();
		int count = GetCount();
		for (int i = 0; i < AmmountPerPage && i < transform.childCount; i++)
		{
			Transform row = transform.GetChild(i);
			int k = cirNum + i;
			if(k < count)
			{
				row.gameObject.SetActive(true);
				row.FindChild("Name").GetComponent<UILabel>().text = MyInfo.TankName[k];
				// Scores and avatars may still be missing while the server or the downloads have
				// not answered.
				int score = 0;
				if(MyInfo.TankScore != null && k < MyInfo.TankScore.Length)
					score = MyInfo.TankScore[k];
				row.FindChild("Score").GetComponent<UILabel>().text = score.ToString();
				Texture2D avatar = null;
				if(MyInfo.TankAvatar != null && k < MyInfo.TankAvatar.Length)
					avatar = MyInfo.TankAvatar[k];
				row.FindChild("Avatar").GetComponent<UITexture>().mainTexture = avatar;
			}
			else
			{
				row.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Moves one page forward or back, within the first and the last page, and shows it.
	/// NextPage and LastPage change currentpage before calling this.
	/// </summary>
	public void PageTurn (bool forward)
	{
		CountPages();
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
