/*
 * On click, records the diamond amount and buys the set SKU. If an earlier purchase of that SKU is
 * still owned, it is consumed first.
 */
using UnityEngine;

public class OpenIABForTest : MonoBehaviour {
	
	public string SKU;
	public int DiamondNum;
	
	void OnClick()
	{
		IabCallBack.AddDiamondNum = DiamondNum;
		if (IabCallBack._inventory != null && IabCallBack._inventory.HasPurchase(SKU)) {
			OnePF.OpenIAB.consumeProduct(IabCallBack._inventory.GetPurchase(SKU));
		}
		
		OnePF.OpenIAB.purchaseProduct(SKU, string.Empty);
	}
}
