/*
 * Publishes the character and pet picture textures as statics, looked up by child name on Start.
 */
using UnityEngine;

public class StaticPic : MonoBehaviour {
	public static UITexture ChaPic;
	public static UITexture PetPic;


	void Start () {
		ChaPic = transform.FindChild ("CharacterPic").GetComponent<UITexture> ();
		PetPic = transform.FindChild ("PetPic").GetComponent<UITexture> ();

	}
}
