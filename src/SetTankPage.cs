/*
 * Turns to the page that holds MyInfo.MyNo, at ten entries per page, by queuing page-turn calls on
 * the NextPage or LastPage object found in the scene.
 */
using UnityEngine;

public class SetTankPage : MonoBehaviour {
	
	NextPage np;
	LastPage lp;
	int mPage;
	
		
	private static SetTankPage m_SetTank;
	public static SetTankPage GetMySetTank(){
		return m_SetTank;
	}
	
	void Awake(){
		m_SetTank = transform.GetComponent<SetTankPage>();
	}
	
	public void GoMyPage(){
		int mNo  = MyInfo.MyNo;
		// The page number rounds up: 25 gives 2 + 1 = 3, and 30 gives exactly 3.
		if(mNo % 10 == 0){
			mPage = mNo / 10;
		}else{
			mPage = mNo / 10 + 1;
		}
		
		if(NextPage.currentpage < mPage){
			np = GameObject.Find("NextPage").GetComponent<NextPage>();
			int times = mPage - NextPage.currentpage;
			
			for(int i = 0 ; i < times ; i ++){
				Invoke("InvokeAdd",0.2f);
			}
		}else if(NextPage.currentpage > mPage){
			lp = GameObject.Find("LastPage").GetComponent<LastPage>();
			int times = NextPage.currentpage - mPage;
			for(int i = 0 ; i < times ; i ++){
				Invoke("InvokeMin",0.2f);
			}
		}
		
	}
	
	private void InvokeAdd(){
		np.AddPage();
	}
	
	private void InvokeMin(){
		lp.MinPage();
	}
	

}
