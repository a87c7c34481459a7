/*
 * Each frame, a left click that lands inside this object's 2D collider passes id and DiamondNum to
 * the IAP center's product request.
 */
using UnityEngine;

public class SFIAPButton : MonoBehaviour 
{
	public string id;
	public int DiamondNum;
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) && collider2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
		{
			print ("Cao");
			SFIAPCenter.GetIAPCenter().IAPAskProduct(id, DiamondNum);
		}
	}
}
