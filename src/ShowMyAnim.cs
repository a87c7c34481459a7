/*
 * On click, sets MarketItem.AnimChoice to the number in the object's name after its first three
 * characters, so xyz7 gives 7, and shows the panel's name and introduction.
 */
using UnityEngine;

public class ShowMyAnim : MonoBehaviour {
	private int index;
	
	private GetPanelInfo mPanelInfo;
	
	void Start(){
		mPanelInfo = transform.GetComponent<GetPanelInfo>();
		index = int.Parse(this.transform.name.Substring(3,this.transform.name.Length - 3));
	}
	
	private void OnClick(){
		MarketItem.AnimChoice = index;
		StaticObject.Introduction.text = mPanelInfo.GetIntroduction();
		StaticObject.TitleName.text = mPanelInfo.GetName();
	}
	
}
