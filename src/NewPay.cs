/*
 * Shows one on-screen button that starts a purchase of the Sixty_Diamond product.
 */
using UnityEngine;

public class NewPay : MonoBehaviour {
	
	private const string Sixty_Diamond = "Sixty_Diamond";
	
	void OnGUI(){
		if (GUI.Button(new Rect(200, 0, 500, 80), "PayForSixtyDiamond")) {
			OnePF.OpenIAB.purchaseProduct(Sixty_Diamond, string.Empty);
		}
	}
}
