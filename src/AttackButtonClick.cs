/*
 * Switches the market to the character, pet or vehicle category based on the clicked button's
 * GameObject name, then refreshes the shared preview panel. It sets MarketItem.CurrentItem to 0, 1
 * or 2, calls SwitchItem on the MarketInstance, and fills the StaticObject title, introduction and
 * picture from the stored choice for that category. Start caches the transform and the
 * MarketInstance component, so _MarketInstance must be assigned before the first click.
 */
using UnityEngine;

public class AttackButtonClick : MonoBehaviour {

	public GameObject _MarketInstance;
	private Transform mTransform;
	private MarketInstance market;
	
	// Use this for initialization
	void Start () {
		
		mTransform = this.transform;
		market = _MarketInstance.GetComponent <MarketInstance>();
	}
	
	
	void OnClick()
	{
		// The button is identified only by its GameObject name. A button with any other name does
		// nothing when clicked.
		if(mTransform.name == "ChaButton")
		{
			MarketItem.CurrentItem = 0;
			market.SwitchItem();
			this.SetPanelInfo();
		}
		else if(mTransform.name == "PetButton")
		{
			MarketItem.CurrentItem = 1;
			market.SwitchItem();
			this.SetPanelInfo();
		}
		else if(mTransform.name == "VehicleButton")
		{
			MarketItem.CurrentItem = 2;
			market.SwitchItem();
			this.SetPanelInfo();
		}
	}
	
	void SetPanelInfo(){
		// Choices are 1-based indexes into the config arrays, hence the -1. For pets and vehicles,
		// 0 means nothing is picked. For example, PetChoice 3 reads PetMarket[2] and loads
		// "PetPic/3/1".
		switch(MarketItem.CurrentItem){
			case 0:
				// The character case has no zero guard, so it assumes AnimChoice is at least 1.
				StaticObject.Introduction.text=SetWhenLogin.c_jd["CharacterMarket"][MarketItem.AnimChoice-1]["funtion"].ToString();
				StaticObject.TitleName.text=SetWhenLogin.c_jd["CharacterMarket"][MarketItem.AnimChoice-1]["name"].ToString();
				StaticObject.ShowPic.gameObject.SetActive(false);
				break;
			case 1:
				if(MarketItem.PetChoice==0){
					StaticObject.Introduction.text=string.Empty;
					StaticObject.TitleName.text=string.Empty;
				}
				else{
					StaticObject.Introduction.text=ClientStaticArray.PetFuntion[MarketItem.PetChoice-1].ToString();
					StaticObject.TitleName.text=SetWhenLogin.c_jd["PetMarket"][MarketItem.PetChoice-1]["name"].ToString();
				}
				StaticObject.ShowPic.gameObject.SetActive(true);
				// With PetChoice 0 the text is cleared but the picture stays visible, and the path
				// becomes "PetPic/0/1".
				string PicPath="PetPic/"+MarketItem.PetChoice+"/1";
				StaticObject.ShowPic.mainTexture=LoadPic(PicPath);
				StaticObject.ShowPic.MakePixelPerfect();
				if(MarketItem.PetChoice!=0)
				{
					// The pet level is stored as an object, turned into a string and then parsed,
					// so it must hold an integer.
					string petLevel=ClientStaticArray.PetsLevel[MarketItem.PetChoice-1].ToString();
					StaticObject.ShowPic.transform.localScale=UpdatePetPic.GetPetScale(int.Parse(petLevel));
				}
				break;
			case 2:
				if(MarketItem.VehChoice==0){
					StaticObject.Introduction.text=string.Empty;
					StaticObject.TitleName.text=string.Empty;
				}
				else{
					StaticObject.Introduction.text=SetWhenLogin.c_jd["VehicleMarket"][MarketItem.VehChoice-1]["funtion"].ToString();
					StaticObject.TitleName.text=SetWhenLogin.c_jd["VehicleMarket"][MarketItem.VehChoice-1]["name"].ToString();
				}
				StaticObject.ShowPic.gameObject.SetActive(true);
				string VehPicPath="VehPic/"+MarketItem.VehChoice;
				StaticObject.ShowPic.mainTexture=LoadPic(VehPicPath);
				StaticObject.ShowPic.MakePixelPerfect();
				// The vehicle picture is reset to unit x and y scale with z set to 0 after
				// MakePixelPerfect.
				StaticObject.ShowPic.transform.localScale=new Vector3(1f,1f,0f);
				break;
		};
		
	}

	private Texture2D LoadPic(string path)
	{
		// The result is null if no resource exists at the path or if the resource is not a
		// Texture2D.
		return Resources.Load(path,typeof(Texture2D))as Texture2D;
	}
}
