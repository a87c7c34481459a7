/*
 * Sits on "FoodMarket" and ties the food window to the pet it was opened for. PetRaise registers
 * itself before it shows the window, and ConfirmBuy then feeds that pet through here.
 */
using UnityEngine;

public class InteractiveClass : MonoBehaviour {
	
	private PetRaise PetButton;
	
	public void SetPetButton(PetRaise pr){
		PetButton = pr;
	}
	
	public void IncreaseSpirit(int sp){
		PetButton.IncreaseSpirit(sp);
	}
	
	/// <summary>
	/// The 1-based box number of the pet being fed.
	/// </summary>
	public int GetPetNo(){
		return PetButton.GetNo();
	}
}
