/*
 * Pet scale grows 5% per stage, so stage 4 gives a uniform scale of 1.2.
 */
using UnityEngine;

public class UpdatePetPic : MonoBehaviour {
	
	
	
	public static Vector3 GetPetScale(int stage)
	{
		float newScale = 1 + 0.05f * stage;
		return  Vector3.one * newScale;
	}
	
}
