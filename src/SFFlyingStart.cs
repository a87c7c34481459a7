/*
 * Rides with the main camera and eases toward the energy bar each frame; once within 0.2 units it
 * grants 10 energy and removes itself.
 */
using UnityEngine;

public class SFFlyingStart : MonoBehaviour 
{
	Transform energyBarPos;

	void Start () 
	{
		transform.parent = Camera.main.transform;
		// The energy bar must already have registered through ImTheUIEnergy, or GetEnergyBar has
		// nothing to return.
		energyBarPos = SFGameManager.Manager().GetEnergyBar();
	}

	void Update ()
	{
		Vector3 targetPos = energyBarPos.position;
		// Vector2.Lerp drops z, so the object is kept on z = 0.
		transform.position = Vector2.Lerp(transform.position,targetPos, Time.deltaTime * 3.0f);
		if (Vector3.Distance(targetPos,transform.position) <= 0.2f)
		{
			SFGameManager.Manager().SetEnergy(10);
			Destroy(gameObject);
		}

	}
}
