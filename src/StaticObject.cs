/*
 * Caches the detail panel's title, introduction and picture widgets in statics on Start, so click
 * handlers such as VehicleShow can fill them.
 */
using UnityEngine;

public class StaticObject : MonoBehaviour {
	public static UILabel TitleName;
	public static UILabel Introduction;

	public static UITexture ShowPic;
	// Use this for initialization
	void Start () {
	
		TitleName = transform.FindChild ("TitleName").GetComponent<UILabel> ();
		Introduction = transform.FindChild ("Introduction").GetComponent <UILabel>();
		
		ShowPic = transform.FindChild("ShowPic").GetComponent<UITexture>();
	}
	
	
}
