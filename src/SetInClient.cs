/*
 * Rebuilds the client catalog lists through SetWhenLogin, overlays player data held locally by
 * SFLocalBase, then copies the chosen item IDs from SFNetBase into MarketItem. Init is the entry
 * point, and its order matters. SetWhenLogin.Init must first create the ClientStaticArray lists,
 * because the pet, hero, vehicle and cloth steps write into them by position. The pet level step
 * also calls SetWhenLogin.GetPetStage, which reads the threshold table that Init sets. Awake
 * stores the component in a static field so GetSingle can hand it to other scripts.
 */
using UnityEngine;
using System.Collections;

public class SetInClient : MonoBehaviour {
	
	private static SetInClient single;
	
	private int[] Experience = new int[] {500,1000,1600,2300,3000,3800,4800,6000,7500,10000};
	
	void Awake(){
		
		single = GetComponent<SetInClient>();
	}
	
	public static SetInClient GetSingle(){
		
		return single;
	}
	
	public void Init(){
		
		SetWhenLogin.GetSingle().Init();

		UpdateData();	
		
		MarketItem.PetChoice = SFNetBase.GetManager().Get_ChosePetID();
		MarketItem.ChaChoice = SFNetBase.GetManager().Get_ChoseHeroID();
		MarketItem.VehChoice = SFNetBase.GetManager().Get_ChoseAirID();
		MarketItem.WepChoice = SFNetBase.GetManager().Get_ChoseWeaponID();
		MarketItem.ArmChoice = SFNetBase.GetManager().Get_ChoseArmourID();
		MarketItem.ClothChoice = SFNetBase.GetManager().Get_ChoseClothID();
	}
	
	private void UpdateData(){
		UpdatePetData();
		UpdateCharacterData();
		UpdateVehicleData();
		UpdateWeaponData();
		UpdateArmorData();
		UpdateClothData();
	}
	
	/// <summary>
	/// Local pet IDs are 1-based, so ID 3 writes PetPrice[2]. Spirit and experience are copied by
	/// position, so petExperience must be at least as long as petSpirit. The level and state lists
	/// are rebuilt afterwards because they are derived from the values just copied.
	/// </summary>
	private void UpdatePetData(){
		int[] petlist = SFLocalBase.GetSingle().GetPetList();
		int[] petSpirit = SFLocalBase.GetSingle().GetPetSpiritList();
		int[] petExperience = SFLocalBase.GetSingle().GetPetExperienceList();
		if(petlist != null){
			for(int i = 0 ; i < petlist.Length ; i ++){
			int index = petlist[i];
			ClientStaticArray.PetPrice[index - 1]= "P0";
			}
		}
		
		if(petSpirit != null){
			for(int j = 0 ; j < petSpirit.Length ; j ++){
				ClientStaticArray.PetSpirit[j] = petSpirit[j];
				ClientStaticArray.PetsStage[j] = petExperience[j];
			}
		}

		ClientStaticArray.PetsLevel = GetPetLevelArray();
		ClientStaticArray.PetState = GetPetStateArray();
	}

	private void UpdateCharacterData(){
		int[] herolist = SFLocalBase.GetSingle().GetHeroList();
		int[] level = SFLocalBase.GetSingle().GetHeroLevelList();
		
		if(herolist != null){
			for(int i = 0 ; i < herolist.Length ; i ++){
			int index = herolist[i];
			ClientStaticArray.ChaPrice[index - 1]= "P0";
			}
		}

		if(level != null){
			for(int j = 0 ; j < level.Length ; j ++){
				ClientStaticArray.ChaLevel[j] = level[j];
			}
		}

	}
	
	private void UpdateVehicleData(){
		int[] veh = SFLocalBase.GetSingle().GetAirList();
		if(veh != null){
			for(int i = 0 ; i < veh.Length ; i ++){
				int index = veh[i];
				ClientStaticArray.VehPrice[index - 1]= "P0";
				}
		}
	}
	
	private void UpdateWeaponData(){
		int[] list = SFLocalBase.GetSingle().GetWeaponList();
		if(list != null){
			for(int i = 0 ; i < list.Length ; i ++){
				ClientStaticArray.WepOwn.Add(list[i]);
			}
		}
		
	}
	
	private void UpdateArmorData(){
		int[] armlist = SFLocalBase.GetSingle().GetArmorList();
		if(armlist != null){
			for(int i = 0 ; i < armlist.Length ; i ++){
				ClientStaticArray.ArmOwn.Add(armlist[i]);
			}
		}			
		
	}
	
	/// <summary>
	/// Each local entry has the form hero&amp;cloth, with both parts 1-based, so "2&amp;3" sets
	/// element 2 of the price pair held at CloPrice[1]. A malformed entry makes the split or
	/// int.Parse throw.
	/// </summary>
	private void UpdateClothData(){
		string[] cloth = SFLocalBase.GetSingle().GetClothList();
		if(cloth != null){
			for(int i = 0 ; i < cloth.Length ; i ++){
				string[] info = cloth[i].Split('&');
				int heroIndex = int.Parse(info[0]);
				int clothIndex = int.Parse(info[1]);
				string[] clothPrices = ClientStaticArray.CloPrice[heroIndex - 1] as string[];
				clothPrices[clothIndex - 1] = "P0";
				ClientStaticArray.CloPrice[heroIndex - 1] = clothPrices;
			}
		}
	}
	
	
	private ArrayList GetPetLevelArray(){
		
		ArrayList list = new ArrayList();

		for(int i = 0 ;i < ClientStaticArray.PetsStage.Count ; i ++){
			
			string level = SetWhenLogin.GetPetStage(ClientStaticArray.PetsStage[i].ToString());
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
	/// Spirit of 10 or less maps to state 2 and anything higher maps to 1. Non-numeric text throws
	/// in int.Parse.
	/// </summary>
	public static int GetPetState(string spirit){
		if(int.Parse(spirit) <= 10){
			return 2;
		}
		return 1;
	}

}
