/*
 * Fills the shared detail panel with a vehicle's name, introduction and picture when clicked.
 */
using UnityEngine;

public class VehicleShow : MonoBehaviour {

	private int index;
	GetPanelInfo mPanelInfo;
	// Use this for initialization
	void Start () {
		mPanelInfo = transform.GetComponent<GetPanelInfo>();
		// The text after the first three name characters forms the index, so Veh3 loads VehPic/3
		// from Resources; a non-numeric rest throws.
		index = int.Parse(transform.name.Substring(3, transform.name.Length - 3));
	}
	
	void OnClick () {
		
		StaticObject.Introduction.text = mPanelInfo.GetIntroduction();
		StaticObject.TitleName.text = mPanelInfo.GetName();
		
		string path = "VehPic/" + index ;
		StaticObject.ShowPic.mainTexture = LoadPic(path);
		StaticObject.ShowPic.MakePixelPerfect();
		
	}
	Texture2D LoadPic(string path)
	{
		return Resources.Load(path, typeof(Texture2D)) as Texture2D;
	}
}
