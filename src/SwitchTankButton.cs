/*
 * Switches the ranking screen between the friend list and the world list. The clicked button's
 * name picks which list, and both page buttons are pointed at the chosen info panel along with its
 * page count.
 */
using UnityEngine;

public class SwitchTankButton : MonoBehaviour {

	public GameObject list1;
	public GameObject list2;
	GameObject weiboPanelInfo;
	GameObject worldPanelInfo;
	public GameObject forwardbutton;
	public GameObject backbutton;
	
	
	NextPage nextpage;
	LastPage lastpage;

	UIScrollBar scroll;
	
	/// <summary>
	/// The child lookups need WeiboPanelInfo and WorldPanelInfo under the two lists, and
	/// GameObject.Find only finds MyScroll while it is active.
	/// </summary>
	void Start () {
		nextpage=	forwardbutton.GetComponent<NextPage>();
		lastpage=	backbutton.GetComponent<LastPage>();	
		weiboPanelInfo = list1.transform.FindChild("WeiboPanelInfo").gameObject;
		worldPanelInfo = list2.transform.FindChild("WorldPanelInfo").gameObject;
		scroll = GameObject.Find("MyScroll").GetComponent<UIScrollBar>();

	
	}
	
	void OnClick () {
		
		// Scrolls back to the top before either list is shown; a button with any other name
		// changes only this.
		scroll.value = 0;
		if(transform.name =="WeiboButton") {

			// The page counter is static on NextPage, so this one reset serves both page buttons.
			NextPage.currentpage = 1;
			nextpage.info=weiboPanelInfo;
			lastpage.info=weiboPanelInfo;
			weiboPanelInfo.GetComponent<WeiboInfo>().cirNum=0;
			weiboPanelInfo.GetComponent<WeiboInfo>().Show();
						
			list2.SetActive(false);
			list1.SetActive(true);
			nextpage.MaxPage=weiboPanelInfo.GetComponent<WeiboInfo>().pageNum;
			lastpage.MaxPage=weiboPanelInfo.GetComponent<WeiboInfo>().pageNum;
			
		}
		if(transform.name =="WorldButton") {
			NextPage.currentpage = 1;
			nextpage.info=worldPanelInfo;
			lastpage.info=worldPanelInfo;
			worldPanelInfo.GetComponent<WorldInfo>().cirNum=0;
			worldPanelInfo.GetComponent<WorldInfo>().Show();
			//调用worldPanelInfo的显示；
			list1.SetActive(false);
			list2.SetActive(true);
			nextpage.MaxPage=worldPanelInfo.GetComponent<WorldInfo>().pageNum;
			lastpage.MaxPage=worldPanelInfo.GetComponent<WorldInfo>().pageNum;
		}
		
		
	}
}
