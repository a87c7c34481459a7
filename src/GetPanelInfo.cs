/*
 * Data of one market box for heroes, pets and vehicles; GetClothPanelInfo derives from it for
 * outfits. The box number comes from the box name ("Box3" gives 3) and the market from the
 * name of the box's parent grid ("CharacterMarket", "PetMarket", "VehicleMarket"). Both index the
 * login tables. Awake finds the SpriteChange and the buy button's "Price" label and "PriceItem"
 * sprite. Start shows the price on them. The getters also work before Start: they read the tables
 * once the box has its name and parent, and give nothing or "0" until then.
 */
using UnityEngine;
using System.Collections;

public class GetPanelInfo : MonoBehaviour {
	
	[HideInInspector]
	public SpriteChange sc;
	[HideInInspector]
	public string market;
	[HideInInspector]
	public string PriceString;
	[HideInInspector]
	public UILabel price;
	[HideInInspector]
	public UISprite priceitem;
	
	// The item's name, kept apart from the object's name, which must stay "Box" plus the number.
	protected new string name;
	protected string introduction;
	
	void Awake(){
		sc = GetComponent<SpriteChange>();
		// The buy button is the box's RaiseButton (PetRaise, VehBuyBtn and ClothBuyButton derive
		// from it); its "Price" label holds the amount that ConfirmBuy charges.
		RaiseButton[] buttons = GetComponentsInChildren<RaiseButton>(true);
		if(buttons.Length > 0){
			price = buttons[0].transform.FindChild("Price").GetComponent<UILabel>();
			priceitem = buttons[0].transform.FindChild("PriceItem").GetComponent<UISprite>();
		}
	}
	
	void Start(){
		if(Ready()){
			SetName(market,GetBoxNo());
			SetPrice(market,GetBoxNo());
		}
	}
	
	/// <summary>
	/// The number after the first three characters of the object name, or 0 while the box has no
	/// such name, as in Awake, before the market names the new box.
	/// </summary>
	protected int GetBoxNo(){
		int no = 0;
		if(transform.name.Length > 3){
			int.TryParse(transform.name.Substring(3,transform.name.Length - 3),out no);
		}
		return no;
	}
	
	protected bool Ready(){
		if(string.IsNullOrEmpty(market) && transform.parent != null){
			market = transform.parent.name;
		}
		return GetBoxNo() > 0 && !string.IsNullOrEmpty(market);
	}
	
	public string GetNo(){
		return GetBoxNo().ToString();
	}
	
	public string GetMarket(){
		Ready();
		return market;
	}
	
	public string GetName(){
		if(name == null && Ready()){
			SetName(market,GetBoxNo());
		}
		return name;
	}
	
	public string GetPrice(){
		if(PriceString == null && Ready()){
			SetPrice(market,GetBoxNo());
		}
		return PriceString;
	}
	
	/// <summary>
	/// Pets read ClientStaticArray.PetFuntion, which follows the pet's level; the others read the
	/// table's "funtion". A text given through SetIntroduction wins.
	/// </summary>
	public string GetIntroduction(){
		if(introduction == null && Ready()){
			if(market.Equals("PetMarket")){
				return ClientStaticArray.PetFuntion[GetBoxNo()-1].ToString();
			}
			introduction = SetWhenLogin.c_jd[market][GetBoxNo()-1]["funtion"].ToString();
		}
		return introduction;
	}
	
	public void SetIntroduction(string intro){
		introduction = intro;
	}
	
	/// <summary>
	/// Hero levels come from ClientStaticArray.ChaLevel and pet levels from PetsLevel; anything
	/// else, or a box not yet named, gives "0".
	/// </summary>
	public string GetLevel(){
		if(Ready()){
			if(market.Equals("CharacterMarket")){
				return ClientStaticArray.ChaLevel[GetBoxNo()-1].ToString();
			}
			else if(market.Equals("PetMarket")){
				return ClientStaticArray.PetsLevel[GetBoxNo()-1].ToString();
			}
		}
		return "0";
	}
	
	/// <summary>
	/// Writes the hero's new level into ClientStaticArray.ChaLevel, which SFLocalBase saves.
	/// </summary>
	public void SetLevel(int level){
		if(GetBoxNo() > 0){
			ClientStaticArray.ChaLevel[GetBoxNo()-1] = level.ToString();
		}
	}
	
	public virtual void SetName(string market, int no){
		name = SetWhenLogin.c_jd[market][no-1]["name"].ToString();
	}
	
	public virtual void SetPrice(string market, int no){
		ArrayList table = PriceTable(market);
		if(table != null){
			PriceString = table[no-1].ToString();
		}
		else{
			PriceString = SetWhenLogin.c_jd[market][no-1]["price"].ToString();
		}
		ShowBoxPrice(PriceString);
	}
	
	/// <summary>
	/// A bought item gets "P0"; it is also written into the market's price table so the box reads
	/// as owned the next time the market is built.
	/// </summary>
	public void SetPrice(string p){
		PriceString = p;
		ArrayList table = PriceTable(GetMarket());
		if(table != null && GetBoxNo() > 0){
			table[GetBoxNo()-1] = p;
		}
		ShowBoxPrice(PriceString);
	}
	
	ArrayList PriceTable(string market){
		switch(market){
		case "CharacterMarket":
			return ClientStaticArray.ChaPrice;
		case "PetMarket":
			return ClientStaticArray.PetPrice;
		case "VehicleMarket":
			return ClientStaticArray.VehPrice;
		default:
			return null;
		}
	}
	
	/// <summary>
	/// The first character is the mark and the rest the amount: "C800" is 800 coins, "D50" 50
	/// diamonds, "L.." coming soon, and an amount of 0 owned. Owned heroes show "Upgrade", owned
	/// pets "Raise" and owned vehicles "OWN", as ConfirmBuy writes after a purchase.
	/// </summary>
	protected void ShowBoxPrice(string str){
		string p_item = str.Substring(0,1);
		string price_t = str.Substring(1,str.Length-1);
		
		if(p_item.Equals("L")){
			sc.lockin = true;
			priceitem.spriteName = string.Empty;
			this.price.text = "敬请期待";
		}
		else if(int.Parse(price_t) != 0){
			sc.unbuy = true;
			this.price.text = price_t;
			if(p_item.Equals("D")){
				priceitem.spriteName = "Diamond";
			}
			else{
				priceitem.spriteName = "Coin";
			}
		}
		else{
			sc.unbuy = false;
			if(market.Equals("CharacterMarket")){
				this.price.text = "Upgrade";
				priceitem.spriteName = "raise";
			}
			else if(market.Equals("PetMarket")){
				this.price.text = "Raise";
				priceitem.spriteName = "raise";
			}
			else{
				this.price.text = "OWN";
				priceitem.spriteName = string.Empty;
			}
		}
	}
}
