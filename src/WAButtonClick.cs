/*
 * Switches the weapon and armor market by frame name: WeaponFrame sets item 4, ArmorFrame sets
 * item 5, and WAMarketInstance then shows that list.
 */
using UnityEngine;

public class WAButtonClick : MonoBehaviour {
	public GameObject _MarketInstance;
	
	Transform mTransform;

	WAMarketInstance mi;
	void Start () {
		mTransform = transform;
		mi = _MarketInstance.GetComponent<WAMarketInstance>();
	}
	
	
	void OnClick () {

		if(mTransform.name == "WeaponFrame")
		{
			MarketItem.CurrentItem = 4;
			mi.SwitchItem();
		}
		else if(mTransform.name == "ArmorFrame")
		{
			MarketItem.CurrentItem = 5;
			mi.SwitchItem();
		}

	}
	
}
