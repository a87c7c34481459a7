/*
 * Goes back one page of a paged list when clicked, stops at the first page and resets the scroll
 * bar to the top. It is the partner of NextPage and shares its static currentpage. The panel is
 * picked by name: WeiboPanelInfo uses WeiboInfo and any other name uses WorldInfo.
 */
using UnityEngine;

public class LastPage : MonoBehaviour
{
	public GameObject info;
	
	[HideInInspector]
	public int MaxPage;
	
	protected UIScrollBar scroll;
	
	void Awake ()
	{
		scroll = GameObject.Find("MyScroll").GetComponent<UIScrollBar>();
	}
	
	void Start ()
	{
		if (info.name.Equals("WeiboPanelInfo"))
		{
			MaxPage = info.GetComponent<WeiboInfo>().pageNum;
		}
		else
		{
			MaxPage = info.GetComponent<WorldInfo>().pageNum;
		}
	}
	
	/// <summary>
	/// Tourist mode blocks paging, but the scroll bar is still reset.
	/// </summary>
	public virtual void OnClick ()
	{
		if (!SFPlayerDataManager.isTouristMode())
		{
			MinPage();
		}
		scroll.value=0;
	}
	
	public void MinPage()
	{
		if(NextPage.currentpage<=1){
			NextPage.currentpage = 1;
		}else{
			NextPage.currentpage--;
			if (info.name.Equals("WeiboPanelInfo"))
			{
				info.GetComponent<WeiboInfo>().PageTurn(false);
			}
			else
			{
				info.GetComponent<WorldInfo>().PageTurn(false);
			}
		}
	}
}
