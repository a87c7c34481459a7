/*
 * On touching an Enermy-tagged collider, calls AddEXATK(150) on the player's SFZhangFei and
 * destroys itself.
 */
using UnityEngine;

public class SFWaveArmmo : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Enermy") {
			SFGameManager.Manager().GetPlayerObj().GetComponent<SFZhangFei>().AddEXATK(150);
			Destroy(gameObject);
		}
	}
}
