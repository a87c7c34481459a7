/*
 * Advances a paged list by one page when clicked, clamps at the last page and resets the scroll
 * bar to the top. The panel is picked by name: WeiboPanelInfo uses WeiboInfo and any other name
 * uses WorldInfo. currentpage is static, so every page-aware label reads the same value.
 */
using UnityEngine;

public class NextPage : MonoBehaviour
{
	public GameObject info;
	
	protected WeiboInfo WeiboScript;
	
	protected WorldInfo WorldScript;

    [HideInInspector]
    public int MaxPage;
    [HideInInspector]
    public static int currentpage;
	
	protected UIScrollBar scroll;
    private static NextPage nPage;
    void Awake()
    {
        nPage = this;
        if (info.name.Equals("WeiboPanelInfo"))
        {
            WeiboScript = info.GetComponent<WeiboInfo>();
        }
        else
        {
            WorldScript = info.GetComponent<WorldInfo>();
        }
		scroll = GameObject.Find("MyScroll").GetComponent<UIScrollBar>();
		currentpage=1;
    }
	public static NextPage NPage()
	{
		return nPage;
	}
	
	// Use this for initialization
	void Start ()
	{
        if (info.name.Equals("WeiboPanelInfo"))
        {
            MaxPage = WeiboScript.pageNum;
        }
        else
        {
            MaxPage = WorldScript.pageNum;
        }
	}
	
	/// <summary>
	/// Tourist mode blocks paging, but the scroll bar is still reset.
	/// </summary>
	public virtual void OnClick ()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
		    AddPage();
		}
		scroll.value=0;
	}
	
	public void AddPage()
	{
		// The page count comes from the panel's pageNum, which is read once in Start.
		if(currentpage>=MaxPage){
			currentpage  =  MaxPage;
		}else{
            currentpage++;
                if (info.name.Equals("WeiboPanelInfo"))
                {
                    info.GetComponent<WeiboInfo>().PageTurn(true);
                }
                else
                {
                    info.GetComponent<WorldInfo>().PageTurn(true);
                }
		}
	}
}
