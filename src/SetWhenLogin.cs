/*
 * Turns two JSON text assets, a client catalog and an ID table, into static lookup data. This data
 * is per-market ArrayLists in ClientStaticArray, where position i describes item i+1, plus
 * nickname-to-index dictionaries. SetLoginJson then parses the server login reply and overlays the
 * player's owned items, levels, pet progress, currency and equipped choices onto those lists and
 * onto MarketItem. Init must run before any update step, because the updates index into the lists
 * it builds and GetPetStage reads the Experience table it sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class SetWhenLogin : MonoBehaviour {
	
	public TextAsset ClientInfo;
	public TextAsset IDForm;
	
	[HideInInspector]
	public static  JsonData s_jd;
	public static JsonData c_jd;
	public static JsonData idform;
	
	public static Dictionary<string,int> Chadic;
	public static Dictionary<string,int> Petdic;
	public static Dictionary<string,int> Vehdic;
	public static Dictionary<string,int> Wepdic;
	public static Dictionary<string,int> Armdic;
	
	private List<string> WepID;
	private List<string> ArmID;
	private List<string> VehID;
	private List<string> CloID;
	
	public static int[] Experience;
	
	private static SetWhenLogin single;
	
	void Awake(){
		single = GetComponent<SetWhenLogin>();
	}
	
	public static SetWhenLogin GetSingle(){
		return single;
	}
	
	/// <summary>
	/// Init runs before parsing so the overlay starts from a freshly built catalog. A malformed
	/// server string makes JsonMapper throw after Init has already rebuilt the lists.
	/// </summary>
	public void SetLoginJson(string server){
		Init();
		s_jd = JsonMapper.ToObject(server);
		UpdateData();
	}
	
	public void Init(){
		Experience = new int[] {500,1000,1600,2300,3000,3800,4800,6000,7500,10000};
		
		c_jd = JsonMapper.ToObject(ClientInfo.text);
		idform = JsonMapper.ToObject(IDForm.text);
		
		// The dictionaries are recreated before SetDictionary fills them, because Dictionary.Add
		// throws on a key that is already present.
		Chadic = new Dictionary<string, int>();
		Petdic = new Dictionary<string, int>();
		Vehdic = new Dictionary<string, int>();
		Wepdic = new Dictionary<string, int>();
		Armdic = new Dictionary<string, int>();
		
		ClientStaticArray.ChaFlag = GetArrayFromClient("CharacterMarket","nick");
		ClientStaticArray.PetFlag = GetArrayFromClient("PetMarket","nick");
		ClientStaticArray.VehFlag = GetArrayFromClient("VehicleMarket","nick");
		ClientStaticArray.WepFlag = GetArrayFromClient("WeaponMarket","nick");
		ClientStaticArray.ArmFlag = GetArrayFromClient("ArmorMarket","nick");
		ClientStaticArray.CloFlag = GetArrayFromClient("ClothMarket","cloth","nick");
		
		ClientStaticArray.ChaPrice = GetArrayFromClient("CharacterMarket","price");
		ClientStaticArray.PetPrice = GetArrayFromClient("PetMarket","price");
		ClientStaticArray.VehPrice = GetArrayFromClient("VehicleMarket","price");
		ClientStaticArray.PetFuntion = GetArrayFromClient("PetMarket","funtion");
		ClientStaticArray.PetSpirit = GetArrayFromClient("PetMarket","spirit");
		ClientStaticArray.ChaLevel = GetArrayFromClient("CharacterMarket","level");
		ClientStaticArray.PetsStage = GetArrayFromClient("PetMarket","experience");
		ClientStaticArray.ChaPrice = GetArrayFromClient("CharacterMarket","price");
		ClientStaticArray.PetPrice = GetArrayFromClient("PetMarket","price");
		ClientStaticArray.VehPrice = GetArrayFromClient("VehicleMarket","price");
		ClientStaticArray.ClothNum = GetArrayFromClient("ClothMarket","count");
		ClientStaticArray.CloPrice = GetArrayFromClient("ClothMarket","cloth","price");		
		
		
		SetDictionary();

		
	}
	
	private void UpdateData(){
		// SetIDList comes first because the vehicle, weapon, armor and cloth steps read the ID
		// lists it fills.
		SetIDList();
		SetTreasure();
		UpdatePetData();
		UpdateCharacterData();
		UpdateVehicleData();
		UpdateWeaponData();
		UpdateArmorData();
		UpdateClothData();		
	}
	
	private void UpdatePetData(){
		JsonData playerpet = s_jd["data"]["pet"];
		if(playerpet.Count != 0){
			int petCount = 0;
			// The cap limits how many server entries are read, not the IDs they carry. With 12
			// server pets and 10 catalog entries, only the first 10 are processed.
			if((playerpet.Count > c_jd["PetMarket"].Count)){
				petCount = c_jd["PetMarket"].Count;
			}else{
				petCount = playerpet.Count;
			}
			
			for(int i = 0 ; i < petCount; i ++){
				string id = playerpet[i]["petId"].ToString();
				ClientStaticArray.PetsStage[int.Parse(id) - 1] = playerpet[i]["experience"].ToString();
				ClientStaticArray.PetSpirit[int.Parse(id) - 1] = playerpet[i]["cur_power"].ToString();
				ClientStaticArray.PetPrice[int.Parse(id) - 1]= "P0";
				// When several pets are marked as used, the last one wins. If none is marked, the
				// choices keep their earlier values.
				if(playerpet[i]["isUsed"].ToString() == "1"){
					MarketItem.PetChoice = int.Parse(id);
					MarketItem.PetShowChoice = int.Parse(id);
				}
			}
		}else{
			MarketItem.PetChoice = 0;
			MarketItem.PetShowChoice = 0;
		}
		
		ClientStaticArray.PetState = GetPetStateArray();
		ClientStaticArray.PetsLevel = GetPetLevelArray();
	}
	
	private void UpdateCharacterData(){
		JsonData playerHero = s_jd["data"]["general"];
		for(int i = 0 ; i < playerHero.Count; i ++){
			string id = playerHero[i]["generalId"].ToString();
			int level = int.Parse(playerHero[i]["level"].ToString());
			// Levels above 10 are stored as 10, so a server level of 14 becomes "10".
			if(level > 10){
				level = 10;
			}
			ClientStaticArray.ChaLevel[int.Parse(id) - 1] = level.ToString();
			ClientStaticArray.ChaPrice[int.Parse(id) - 1]= "P0";
			
			if(playerHero[i]["isUse"].ToString() == "1"){
				MarketItem.ChaChoice = int.Parse(id);
				MarketItem.AnimChoice = int.Parse(id);
			}
		}
		
		// When no hero is marked in use, hero 1 becomes the default selection.
		if(MarketItem.ChaChoice == 0){
				MarketItem.ChaChoice =1;
				MarketItem.AnimChoice =1;
			}
	}
	
	private void UpdateVehicleData(){
		
		if(VehID.Count != 0){
			for(int i = 0 ; i < VehID.Count ; i ++){
				// Server prop IDs are mapped to 1-based catalog positions through the ID table. A
				// result of 0 means the ID is not listed, and the entry is skipped.
				int index = GetMyIndexWithID("Vehicle",VehID[i]);
				if(index !=0 ){
					ClientStaticArray.VehPrice[index - 1]= "P0";
				}
			}
		}else{
			MarketItem.VehChoice =0;
			MarketItem.VehShowChoice =0;
		}
		if(MarketItem.VehChoice == 0){
				MarketItem.VehChoice =0;
				MarketItem.VehShowChoice =0;
			}
		
	}
	
	private void UpdateWeaponData(){
		if(WepID.Count != 0){
			for(int i = 0 ; i < WepID.Count ; i ++){
				int index = GetMyIndexWithID("Weapon",WepID[i]);
				if(index != 0){
					ClientStaticArray.WepOwn.Add(index);
				}
			}
		}else{
			MarketItem.WepChoice = 0;
		}
	}
	
	private void UpdateArmorData(){
		if(ArmID.Count != 0){
			for(int i = 0 ; i < ArmID.Count ; i ++){
				int index = GetMyIndexWithID("Armor",ArmID[i]);
				if(index != 0){
					ClientStaticArray.ArmOwn.Add(index);
				}
			}
		}else{
			MarketItem.ArmChoice = 0;
		}
	}
	
	private void UpdateClothData(){
		if(CloID.Count != 0){
			for(int i =0 ; i < CloID.Count ; i ++){
				string[] clothInfo = GetMyClothIndexWithID(CloID[i]);
				// A cloth ID missing from the table yields a one-slot array holding null, so this
				// check also keeps element 1 from being read.
				if(clothInfo[0] != null && clothInfo[0] != string.Empty){
					int heroIndex = int.Parse(clothInfo[0]);
					int clothIndex = int.Parse(clothInfo[1]);				
					string[] clothPrices = ClientStaticArray.CloPrice[heroIndex - 1] as string[];
					// The character part is 1-based, but the index part is used as given.
					// Character "2" with index "1" therefore sets the second slot of CloPrice[1].
					// With two slots per pair, the index must be 0 or 1.
					clothPrices[clothIndex] = "P0";
					ClientStaticArray.CloPrice[heroIndex - 1] = clothPrices;
				}
			}
		}else{
			// The cloth selection falls back to 1 both when no cloth is owned and when no choice
			// is set.
			MarketItem.ClothChoice = 1;
		}
		
		if(MarketItem.ClothChoice == 0){
				MarketItem.ClothChoice = 1;
			}
	}
	/// <summary>
	/// Performs a linear search comparing the id field as a string. It returns the first match as a
	/// 1-based position, or 0 when the ID is absent.
	/// </summary>
	private int GetMyIndexWithID(string market,string id){
		JsonData table = idform[market];
		for(int i = 0 ; i < table.Count ; i ++){
			if(table[i]["id"].ToString() == id){
				return i+1;
			}
		}
		return 0;
	}
	
	private string[] GetMyClothIndexWithID(string id){
		JsonData table = idform["cloth"];
		for(int i = 0 ; i < table.Count ; i ++){
			if(table[i]["id"].ToString() == id){
				string[] info = new string[2];
				info[0] = table[i]["character"].ToString();
				info[1] = table[i]["index"].ToString();
				return info;
			}
		}
		return new string[1];
	}
	
	private ArrayList GetPetLevelArray(){
		
		ArrayList list = new ArrayList();

		for(int i = 0 ;i < ClientStaticArray.PetsStage.Count ; i ++){
			
			string level = GetPetStage(ClientStaticArray.PetsStage[i].ToString());
			list.Add(level);
		}

		return list;
	}
	
	private ArrayList GetPetStateArray(){
		ArrayList list = new ArrayList();
		for(int i = 0 ; i < ClientStaticArray.PetSpirit.Count ; i ++){
			string state = GetPetState(ClientStaticArray.PetSpirit[i].ToString()).ToString();							
			list.Add(state);
		}
		return list;
	}
	
	/// <summary>
	/// Reads one field from every entry of a catalog market as a string, keeping catalog order so
	/// that position i matches item i+1.
	/// </summary>
	private ArrayList GetArrayFromClient(string list,string item){
		ArrayList myList = new  ArrayList();
		
		JsonData clientMarket = c_jd[list];
		for(int i = 0 ; i < clientMarket.Count; i ++){
			JsonData value= clientMarket[i][item];
			myList.Add(value.ToString());
		}
		return myList;
	}
	
	/// <summary>
	/// Each shop entry keeps exactly two strings; a third sub-item would overflow the pair.
	/// </summary>
	private ArrayList GetArrayFromClient(string market, string array, string item){
		ArrayList myList = new ArrayList();
		JsonData clientMarket = c_jd[market];
		for(int i = 0 ; i < clientMarket.Count; i ++){
			JsonData subItems= clientMarket[i][array];
			// An entry with fewer than two sub-items leaves its unused slot null.
			string[] pair = new string[2];
			for(int j = 0 ; j < subItems.Count ; j ++){
				pair[j] = subItems[j][item].ToString();
			}
			myList.Add(pair);
		}
		return myList;
	}
	
	private void SetIDList(){
		WepID = new List<string>();
		ArmID = new List<string>();
		VehID = new List<string>();
		CloID = new List<string>();
		JsonData playequip = s_jd["data"]["playerGeneral"];
		for(int i = 0 ; i < playequip.Count ; i ++){
			// Type "0" goes to the cloth list, "1" to armor, "2" to weapon and "3" to vehicle; any
			// other type is ignored.
			string type = playequip[i]["type"].ToString();
			switch(type){
			case "0":
					CloID.Add(playequip[i]["generalPropId"].ToString());
				 break;
			case "1":
				ArmID.Add(playequip[i]["generalPropId"].ToString());
				break;
			case "2":
				WepID.Add(playequip[i]["generalPropId"].ToString());
				break;
			case "3":
				VehID.Add(playequip[i]["generalPropId"].ToString());
				break;	
			default:
				break;
			}
		}
	}
	
	
	private void SetDictionary(){
		for(int i = 0 ; i < ClientStaticArray.ChaFlag.Count ; i ++){
			// Maps each nickname to its 1-based catalog position; a repeated nickname makes Add
			// throw. Cloth gets no dictionary.
			Chadic.Add(ClientStaticArray.ChaFlag[i].ToString(),i+1);
		}
		
		for(int i = 0 ; i < ClientStaticArray.PetFlag.Count ; i ++){
			Petdic.Add(ClientStaticArray.PetFlag[i].ToString(),i+1);
		}
		
		for(int i = 0 ; i < ClientStaticArray.VehFlag.Count ; i ++){
			Vehdic.Add(ClientStaticArray.VehFlag[i].ToString(),i+1);
		}
		
		for(int i = 0 ; i < ClientStaticArray.WepFlag.Count ; i ++){
			Wepdic.Add(ClientStaticArray.WepFlag[i].ToString(),i+1);			
		}
		
		for(int i = 0 ; i < ClientStaticArray.ArmFlag.Count ; i ++){
			Armdic.Add(ClientStaticArray.ArmFlag[i].ToString(),i+1);
		}
		
	}
	
	private int ReturnIndex(string str, Dictionary<string,int> dict){
		return dict[str];
	}
	
	/// <summary>
	/// Returns how many thresholds the experience has passed. For 2000, it passes 500, 1000 and
	/// 1600 and stops at 2300, giving "3". Anything from 10000 up gives "10". With the table set in
	/// Init, every lower value returns inside the loop.
	/// </summary>
	public static string GetPetStage(string experience){
		int exp = int.Parse(experience);
		if(exp >= 10000){
			return 10.ToString();
		}
		for(int i = 0 ; i < Experience.Length ; i ++){
			if(exp < Experience[i]){
				return i.ToString();
			}
		}
		return string.Empty;
		
	}
	
	public static int GetPetState(string spirit){
		if(int.Parse(spirit) <= 10){
			return 2;
		}
		return 1;
	}
	
	/// <summary>
	/// Copies energy, gold and diamond from the reply's data object into MyTreasure; a non-numeric
	/// value makes int.Parse throw.
	/// </summary>
	private void SetTreasure(){
		JsonData playTre = s_jd["data"];
		MyTreasure.mHeart = int.Parse(playTre["energy"].ToString());
		MyTreasure.mCoin = int.Parse(playTre["gold"].ToString());
		MyTreasure.mDiamond = int.Parse(playTre["diamond"].ToString());
	}
	
	/// <summary>
	/// ChaIndex is 1-based. The result is the 1-based position of the name among that character's
	/// clothing nicknames, or 0 when the name is absent. For names {"a","b"}, "b" gives 2.
	/// </summary>
	public static int GetClothIndex(string ClothName,int ChaIndex){

		string[] cloth = ClientStaticArray.CloFlag[ChaIndex - 1] as string[];
		int result = 0;
		for(int k = 0 ; k < cloth.Length ; k ++){
			if(ClothName == cloth[k]){
				result = (k+1);
				break;
			}
		}		
		
		return result;
		
	}
	
}
