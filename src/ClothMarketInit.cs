/*
 * On click, rebuilds the cloth scroll view's boxes using the count for the current ClothChoice,
 * then calls InitCheck on that view 0.2 seconds later.
 */
using UnityEngine;

public class ClothMarketInit : MonoBehaviour {

	public GameObject ClothScrollView;
	private MarketViewInit PicsInit;
	
	void Start () {
		PicsInit=ClothScrollView.transform.GetComponent<MarketViewInit>();
	}
	
	public void InitCheck()
	{
		PicsInit.InitCheck(MarketItem.ClothChoice);
	}
	
	void OnClick()
	{
		Invoke("InitCheck",0.2f);
		// ClothChoice is 1-based here, so it must be at least 1.
		PicsInit.UpdateBox(int.Parse(ClientStaticArray.ClothNum[MarketItem.ClothChoice-1].ToString()),"ClothBox");
	}
}
