/*
 * A titan blast that, on start, passes the player, 10 and "ReleaseTitan" to the inherited Effect.
 * Each Enermy-tagged collider it touches gets UnderAttack 20 and smoke, and each Hazard-tagged one
 * gets smoke and is destroyed.
 */
using UnityEngine;

public class SFTitanEffect : SFEffect {

	// Use this for initialization
	void Start () {
		Effect(SFGameManager.Manager().GetPlayerObj(),10,"ReleaseTitan");
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.tag=="Enermy") {
			other.gameObject.SendMessage("UnderAttack",20);
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
		}else if (other.transform.tag=="Hazard") {
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
			Destroy(other.gameObject);
		}
	}
}
