/*
 * Shows a cloth item's name and price for the current character choice, based on the box's number,
 * and marks the item as owned, locked or purchasable.
 */
using UnityEngine;

public class GetClothPanelInfo : GetPanelInfo {
	
	int index ;
	
	// Use this for initialization
	void Start () {
		
		sc = GetComponent<SpriteChange>();
		
		// The object name after its first three characters is the 1-based item number. For
		// example, "Box5" gives 5, which reads cloth[4] and price entry 4.
		int no = int.Parse(transform.name.Substring(3,transform.name.Length - 3));
		index = no;
		market = transform.parent.name;
		SetName(market,no);
		SetPrice(market,no);
		
	}
	
	
	public override void SetName(string market, int no){
		name = SetWhenLogin.c_jd[market][MarketItem.ChaChoice-1]["cloth"][no-1]["name"].ToString();
	}
	
	public void SetPrice(string p){
		PriceString = p;
		ShowPrice(PriceString);
	}
	
	public string GetNo(){
		return index.ToString();
	}
	
	public override void SetPrice(string market, int no){
		string[] prices = ClientStaticArray.CloPrice[MarketItem.ChaChoice-1] as string[];
		PriceString = prices[no-1];
		ShowPrice(PriceString);
	}
	
	
	protected void ShowPrice(string str){
		string p_item = str.Substring(0,1);
		string price_t = str.Substring(1,str.Length-1);
		int price = int.Parse(price_t);
		
		// A nonzero amount is checked first, so an L entry shows the locked text only when its
		// amount is 0. A nonzero amount with any prefix besides D or C sets only the label.
		if(price != 0){
			this.price.text = price_t;
			if(p_item.Equals("D")){
				sc.unbuy = true;
				priceitem.spriteName = "Diamond";
			}
			else if(p_item.Equals("C")){
				sc.unbuy = true;
				priceitem.spriteName = "Coin";
			}
		}
		else if(p_item.Equals("L")){
			sc.lockin = true;
			priceitem.spriteName = string.Empty;
			this.price.text = "敬请期待";
		}
		else{
			sc.unbuy = false;
			this.price.text = "OWN";
			priceitem.spriteName = string.Empty;
			
			string[] prices = ClientStaticArray.CloPrice[MarketItem.ChaChoice-1] as string[];
			prices[index-1] = "P0";
			ClientStaticArray.CloPrice[MarketItem.ChaChoice-1] = prices;
		}
	}
	
}
