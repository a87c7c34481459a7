/*
 * Each frame, highlights the box sprite of a row whose label text equals MyInfo.MyName. Half a
 * second after start, it moves the scroll bar so that row is in view. The row number is taken from
 * the last character of the parent object's name.
 */
using UnityEngine;

public class CheckMyName : MonoBehaviour {

	private UILabel mName;
	private UISprite mBox;
	
	private UIScrollBar scroll;
	private int MyNo;

	// Use this for initialization
	void Start () {
		mName=transform.GetComponent<UILabel>();
		mBox=transform.GetComponentInParent<UISprite>();
		
		string parentName=transform.parent.name;
		// The parent's name must end in a digit or int.Parse throws; "Item7" gives 7.
		string lastDigit=parentName.Substring(parentName.Length-1,1);
		MyNo=int.Parse(lastDigit);
		scroll=GameObject.Find("MyScroll").GetComponent<UIScrollBar>();
		
		Invoke("SwitchScrollBar",0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		Check();
	}
	
	void SwitchScrollBar()
	{
		if(mName.text==MyInfo.MyName)
		{
			// Rows 1 to 4 scroll to 0, rows 5 and 6 scroll to 0.65, and rows 0 or 7 to 9 scroll to
			// 1.
			int MyNoRank=MyNo%10;
			if(MyNoRank>=1&&MyNoRank<=4)
			{
				scroll.value=0f;
			}
			else if(MyNoRank>4&&MyNoRank<=6)
			{
				scroll.value=0.65f;
			}
			else
			{
				scroll.value=1f;
			}
		}
	}
	
	void Check()
	{
		if(mName.text==MyInfo.MyName)
		{
			mBox.spriteName="ButtonTouch";
		}
		else
		{
			mBox.spriteName="矩形";
		}
	}
}
