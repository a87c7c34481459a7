/*
 * A blast trigger that stays in place. Each Enermy-tagged collider it touches gets UnderAttack 50,
 * each Hazard-tagged one is destroyed, and both kinds get smoke.
 */
using UnityEngine;

public class SFStartBoom : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.tag=="Enermy") {
			other.gameObject.SendMessage("UnderAttack",50);
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
		}else if (other.transform.tag=="Hazard") {
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
			Destroy(other.gameObject);
		}
	}
	
}
