using UnityEngine;

public class SwitchTankButton : MonoBehaviour {

	public GameObject list1;
	public GameObject list2;
	GameObject panelinfo1;
	GameObject panelinfo2;
	public GameObject forwardbutton;
	public GameObject backbutton;
	
	
	NextPage nextpage;
	LastPage lastpage;

	UIScrollBar scroll;
	
	void Start () {
		nextpage=	forwardbutton.GetComponent<NextPage>();
		lastpage=	backbutton.GetComponent<LastPage>();	
		panelinfo1 = list1.transform.FindChild("WeiboPanelInfo").gameObject;
		panelinfo2 = list2.transform.FindChild("WorldPanelInfo").gameObject;
		scroll = GameObject.Find("MyScroll").GetComponent<UIScrollBar>();

	
	}
	
	void OnClick () {
		
		// The shared scrollbar is reset to the top whenever the list is switched.
		scroll.value = 0;
		// Only objects named "WeiboButton" or "WorldButton" do anything; both branches point the
		// page buttons at the shown panel and restart at page 1.
		if(transform.name =="WeiboButton") {

			NextPage.currentpage = 1;
			nextpage.info=panelinfo1;
			lastpage.info=panelinfo1;
			panelinfo1.GetComponent<WeiboInfo>().cirNum=0;
			panelinfo1.GetComponent<WeiboInfo>().Show();
						
			list2.SetActive(false);
			list1.SetActive(true);
			// The page limit is read after Show, so it reflects the data the panel has just built.
			nextpage.MaxPage=panelinfo1.GetComponent<WeiboInfo>().pageNum;
			lastpage.MaxPage=panelinfo1.GetComponent<WeiboInfo>().pageNum;
			
		}
		if(transform.name =="WorldButton") {
			NextPage.currentpage = 1;
			nextpage.info=panelinfo2;
			lastpage.info=panelinfo2;
			panelinfo2.GetComponent<WorldInfo>().cirNum=0;
			panelinfo2.GetComponent<WorldInfo>().Show();
			//调用Panelinfo2的显示；
			list1.SetActive(false);
			list2.SetActive(true);
			nextpage.MaxPage=panelinfo2.GetComponent<WorldInfo>().pageNum;
			lastpage.MaxPage=panelinfo2.GetComponent<WorldInfo>().pageNum;
		}
		
		
	}
}
