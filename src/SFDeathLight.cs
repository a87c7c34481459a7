/*
 * Projectile that moves right at 24 units per second. When it touches a "Hazard", it spawns a hit
 * effect and destroys both the hazard and itself.
 */
using UnityEngine;

public class SFDeathLight : MonoBehaviour
{
	void Update () {
		transform.Translate(Vector3.right * 24 * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Hazard")
		{
			SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(other.transform.position);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}
