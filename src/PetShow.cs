/*
 * Shows a pet's introduction, name, picture and sound when its icon is clicked. The pet number is
 * the object's name after its first three characters. That number selects the picture
 * PetPic/number/1 from Resources, the level at PetsLevel slot number minus one, and the sound to
 * play.
 */
using UnityEngine;

public class PetShow : MonoBehaviour
{
	
	private GetPanelInfo mPanelInfo;
	
	int index;
	
	// Use this for initialization
	void Start ()
	{
		mPanelInfo = GetComponent<GetPanelInfo> ();
		index = int.Parse (transform.name.Substring (3, transform.name.Length - 3));
	}
	
	void OnClick ()
	{
		StaticObject.Introduction.text = mPanelInfo.GetIntroduction ();
		StaticObject.TitleName.text = mPanelInfo.GetName ();
		string path = "PetPic/" + index + "/1";
		
		StaticObject.ShowPic.mainTexture = LoadPic (path);
        StaticObject.ShowPic.MakePixelPerfect();
        StaticObject.ShowPic.transform.localScale = UpdatePetPic.GetPetScale(int.Parse(ClientStaticArray.PetsLevel[index - 1].ToString()));
		SFPetSound.GetSoundPlayer().PlaySound(index);
	}
	
	private Texture2D LoadPic (string path)
	{
		return Resources.Load(path, typeof(Texture2D)) as Texture2D;
	}
}
