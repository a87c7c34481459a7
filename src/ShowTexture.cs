/*
 * Redraws the loadout preview on click. The character, pet, vehicle, weapon and armor pictures are
 * loaded from Resources paths built from the MarketItem choices. The pet picture also depends on
 * the pet's state and level from ClientStaticArray.
 */
using UnityEngine;

public class ShowTexture : MonoBehaviour {
	
	public Transform ChaPic;
	public Transform PetPic;
	public Transform VehPic;
	public Transform WepPic;
	public Transform ArmPic;
	
	private UITexture ChaTex;
	private UITexture PetTex;
	private UITexture VehTex;
	private UITexture WepTex;
	private UITexture ArmTex;

	void Start(){
		ChaTex = ChaPic.GetComponent<UITexture>();
		PetTex = PetPic.GetComponent<UITexture>();
		VehTex = VehPic.GetComponent<UITexture>();
		WepTex = WepPic.GetComponent<UITexture>();
		ArmTex = ArmPic.GetComponent<UITexture>();
	}

	private Texture2D LoadPic(string path){
		return Resources.Load(path,typeof(Texture2D)) as Texture2D;
	}
	
	private void OnClick(){
		ChaTex.mainTexture = LoadPic("ChaShowPic/" + MarketItem.ChaChoice + "/" + MarketItem.ClothChoice);
		ChaTex.MakePixelPerfect();
		ChaTex.transform.localScale = new Vector3(1.5f,1.5f,0);
		
		// A pet choice of 0 means no pet and clears the picture. Otherwise PetChoice - 1 indexes
		// the state and level lists, and UpdatePetPic.GetPetScale turns the level into a scale.
		if(MarketItem.PetChoice !=0){
			string petState = ClientStaticArray.PetState[MarketItem.PetChoice - 1].ToString();
			string petPath = "PetPic/" + MarketItem.PetChoice + "/" + petState;
			PetTex.mainTexture = LoadPic(petPath);
			PetTex.MakePixelPerfect();
			string level = ClientStaticArray.PetsLevel[MarketItem.PetChoice - 1].ToString();
			PetTex.transform.localScale = UpdatePetPic.GetPetScale(int.Parse(level));
		}else{
			PetTex.mainTexture = null;
		}
		// Choice 0 is not special here: it loads VehPic/0, and Resources.Load returns null when no
		// texture has that path.
		string vehPath = "VehPic/" + MarketItem.VehChoice;
		VehTex.mainTexture = LoadPic(vehPath);
		VehTex.MakePixelPerfect();
		
		string wepPath = "WepPic/" + MarketItem.WepChoice;
		WepTex.mainTexture = LoadPic(wepPath);
		string armPath = "ArmPic/" + MarketItem.ArmChoice;
		ArmTex.mainTexture = LoadPic(armPath);
	}
}
