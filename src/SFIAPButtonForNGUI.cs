/*
 * An NGUI click handler that passes id and DiamondNum to the IAP center's product request.
 */
using UnityEngine;

public class SFIAPButtonForNGUI : MonoBehaviour {

	public string id;
	public int DiamondNum;
	
	void OnClick()
	{
		SFIAPCenter.GetIAPCenter().IAPAskProduct(id, DiamondNum);
	}
}
