/*
 * On click, plays a touch effect and turns the MarketItem choices into catalog nicknames and
 * levels. It hands the pet and role setup to SFPlayerDataManager, then calls GameStart on
 * SFNetBase.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	
	private string CurCha;
	private string CurClo;
	private string CurPet;
	private string CurVeh;
	private int ChaLV;
	private int PetLV;
	private string CurWep;
	private string CurArm;

	
	void OnClick(){
		
		SFButtonTouchEffect.GetManager().TouchEffect(transform.position, Vector3.one);		
		SetMyParam();
		SFPlayerDataManager.DataManager().SetPlayerPat(CurPet ,PetLV);
		SFPlayerDataManager.DataManager().SetPlayerRole(CurCha,CurClo,ChaLV,CurWep,CurArm,CurVeh);
		SFNetBase.GetManager().GameStart();
		
	}
	
	private void SetMyParam(){
		// The hero and cloth choices are 1-based with no zero case, so hero 2 with cloth 1 reads
		// CloFlag[1][0].
		CurCha = ClientStaticArray.ChaFlag[MarketItem.ChaChoice-1].ToString();
		string[] clothes = ClientStaticArray.CloFlag[MarketItem.ChaChoice-1] as string[];
		CurClo = clothes[MarketItem.ClothChoice - 1];
		// A choice of 0 for pet, vehicle, weapon or armor is sent as an empty string. With no pet,
		// PetLV keeps its previous value.
		if(MarketItem.PetChoice == 0){
			CurPet = string.Empty;
		}else{
			CurPet = ClientStaticArray.PetFlag[MarketItem.PetChoice-1].ToString();
			PetLV = int.Parse(ClientStaticArray.PetsLevel[MarketItem.PetChoice-1].ToString());
		}
		if(MarketItem.VehChoice == 0){
			CurVeh = string.Empty;
		}else{
			CurVeh = ClientStaticArray.VehFlag[MarketItem.VehChoice-1].ToString();	
		}
		ChaLV = int.Parse(ClientStaticArray.ChaLevel[MarketItem.ChaChoice-1].ToString());
		if(MarketItem.WepChoice == 0){
			CurWep = string.Empty;
		}else{
			CurWep = ClientStaticArray.WepFlag[MarketItem.WepChoice-1].ToString();
		}
		if(MarketItem.ArmChoice == 0){
			CurArm = string.Empty;
		}else{
			CurArm = ClientStaticArray.ArmFlag[MarketItem.ArmChoice-1].ToString();	
		}
	}
	
}
