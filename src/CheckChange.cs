/*
 * On start, shows each of the five category marks only when the matching LuckdrawManager change
 * flag is set. It also clears that flag, so a mark appears once per change and later Starts find
 * it hidden.
 */
using UnityEngine;

public class CheckChange : MonoBehaviour {

	public GameObject ChaMark;
	public GameObject PetMark;
	public GameObject VehMark;
	public GameObject WepMark;
	public GameObject ArmMark;
	// Use this for initialization
	void Start () {
		if(LuckdrawManager.ChaChange)
		{
			// The flag is reset here, so any later Start, of this instance or another, reads false
			// and hides the mark.
			LuckdrawManager.ChaChange=false;
			
			ChaMark.SetActive(true);
		}
		else
			ChaMark.SetActive(false);
		
		if(LuckdrawManager.PetChange)
		{
			LuckdrawManager.PetChange=false;
			
			PetMark.SetActive(true);
		}
		else
			PetMark.SetActive(false);
		
		if(LuckdrawManager.VehChange)
		{
			LuckdrawManager.VehChange=false;
			
			VehMark.SetActive(true);
		}
		else
			VehMark.SetActive(false);
		
		if(LuckdrawManager.WepChange)
		{
			LuckdrawManager.WepChange=false;
			
			WepMark.SetActive(true);
		}
		else
			WepMark.SetActive(false);
		
		if(LuckdrawManager.ArmChange)
		{
			LuckdrawManager.ArmChange=false;
			
			ArmMark.SetActive(true);
		}
		else
			ArmMark.SetActive(false);
		
	}
	
}
