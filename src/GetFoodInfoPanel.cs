/*
 * Data of one food box in the food window. The box number comes from the name FoodContainerInit
 * gives it ("Box2" gives 2) and indexes the login table's "FoodMarket" list. Each entry has a
 * name, a price such as "C100" or "D5", and the spirit the food gives. Start writes the amount
 * on the buy button's "Price" label, which ConfirmBuy charges, and the coin or diamond mark on its
 * "PriceItem" sprite.
 */
using UnityEngine;
using LitJson;

public class GetFoodInfoPanel : MonoBehaviour {
	
	private UILabel price;
	private UISprite priceitem;
	
	void Awake(){
		FoodBuyBtn[] buttons = GetComponentsInChildren<FoodBuyBtn>(true);
		if(buttons.Length > 0){
			price = buttons[0].transform.FindChild("Price").GetComponent<UILabel>();
			priceitem = buttons[0].transform.FindChild("PriceItem").GetComponent<UISprite>();
		}
	}
	
	void Start(){
		string p = GetPrice();
		price.text = p.Substring(1,p.Length-1);
		if(p.Substring(0,1).Equals("D")){
			priceitem.spriteName = "Diamond";
		}
		else{
			priceitem.spriteName = "Coin";
		}
	}
	
	JsonData GetFood(){
		int no = int.Parse(transform.name.Substring(3,transform.name.Length - 3));
		return SetWhenLogin.c_jd["FoodMarket"][no-1];
	}
	
	public string GetName(){
		return GetFood()["name"].ToString();
	}
	
	public string GetPrice(){
		return GetFood()["price"].ToString();
	}
	
	public string GetSpirit(){
		return GetFood()["spirit"].ToString();
	}
	
	public string GetMarket(){
		return "FoodMarket";
	}
}
