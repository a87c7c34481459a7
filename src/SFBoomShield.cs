/*
 * Boom spawns a start-boom effect at this object's position, then destroys the object.
 */
using UnityEngine;

public class SFBoomShield : MonoBehaviour {

	public void Boom()
	{
		SFEffectCreator.GetSingleTone().GetStartBoom(transform.position);
		Destroy(gameObject);
	}
}
