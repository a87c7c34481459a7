/*
 * Debug screen for in-app purchases. One button buys the Sixty_Diamond product, another returns to
 * the OpenIAB-demo scene, and a text field shows the result of the latest purchase or consume
 * event.
 */
using UnityEngine;
using OnePF;

public class IabTest : MonoBehaviour {
	private const string Sixty_Diamond = "Sixty_Diamond";
	
	private string Text = string.Empty;
	
	void OnEnable(){
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable(){
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void OnGUI(){
		if(GUI.Button(new Rect(0,0,150,80),"PayForSixtyDiamond")){
			OpenIAB.purchaseProduct(Sixty_Diamond,string.Empty);
		}
		
		if(GUI.Button(new Rect(0,100,150,80), "LoadBackLevel"))
		{
			Application.LoadLevel("OpenIAB-demo");
		}
		
		Text = GUI.TextField(new Rect(0,200,200,300),Text);
	}
	
	
	/// <summary>
	/// Each handler logs the event and overwrites Text, so only the newest result stays on screen.
	/// </summary>
	void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		Text = "PURCHASED:" + purchase.ToString();
	}

	void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		Text = "Purchase Failed: " + errorMessage;
	}

	void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		Text = "CONSUMED: " + purchase.ToString();
	}

	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		Text = "Consume Failed: " + error;
	}
}
