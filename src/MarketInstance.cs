/*
 * Switches the market between heroes, pets and vehicles for MarketItem.CurrentItem 0, 1 and 2,
 * which AttackButtonClick sets. The chosen list's scroll view is shown and the other two hidden.
 * Its MarketViewInit then grows the grid from the prefab (ChaBox, PetBox, VehBox) to one box per
 * entry of the market's price table, and marks the box of the current choice. With the heroes, the
 * outfit boxes of the chosen hero are made and marked too (ClothBox), if an outfit view is given;
 * ClothMarketInit then refreshes their names and prices.
 */
using UnityEngine;

public class MarketInstance : MonoBehaviour {

	public GameObject ChaScrollView;
	public GameObject PetScrollView;
	public GameObject VehScrollView;
	public GameObject ClothScrollView;
	MarketViewInit ChaInit;
	MarketViewInit PetInit;
	MarketViewInit VehInit;
	MarketViewInit ClothInit;

	// Use this for initialization
	void Start () {
		ChaInit = ChaScrollView.transform.GetComponent<MarketViewInit>();
		PetInit = PetScrollView.transform.GetComponent<MarketViewInit>();
		VehInit = VehScrollView.transform.GetComponent<MarketViewInit>();
		if(ClothScrollView != null)
			ClothInit = ClothScrollView.transform.GetComponent<MarketViewInit>();
	}
	
	public void SwitchItem()
	{
		switch (MarketItem.CurrentItem)
		{
			case 0://英雄
				ShowList(ChaScrollView);
				ChaInit.LoadBox(ClientStaticArray.ChaPrice.Count, MarketItem.ChaChoice, "ChaBox");
				ChaInit.InitCheck(MarketItem.ChaChoice);
				if(ClothInit != null)
				{
					int t = int.Parse(ClientStaticArray.ClothNum[MarketItem.ChaChoice-1].ToString());
					ClothInit.LoadBox(t, MarketItem.ClothChoice, "ClothBox");
					ClothInit.InitCheck(MarketItem.ClothChoice);
				}
				break;
			case 1://宠物
				ShowList(PetScrollView);
				PetInit.LoadBox(ClientStaticArray.PetPrice.Count, MarketItem.PetChoice, "PetBox");
				PetInit.InitCheck(MarketItem.PetChoice);
				break;
			case 2://飞行器
				ShowList(VehScrollView);
				VehInit.LoadBox(ClientStaticArray.VehPrice.Count, MarketItem.VehChoice, "VehBox");
				VehInit.InitCheck(MarketItem.VehChoice);
				break;
		}
	}
	
	void ShowList(GameObject view)
	{
		ChaScrollView.SetActive(view == ChaScrollView);
		PetScrollView.SetActive(view == PetScrollView);
		VehScrollView.SetActive(view == VehScrollView);
	}
}
