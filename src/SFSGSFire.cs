/*
 * A shot that flies right at 24 units per second. On touching a Hazard-tagged or Enermy-tagged
 * collider it spawns a bomb explosion and destroys itself.
 */
using UnityEngine;

public class SFSGSFire : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right*24*Time.deltaTime);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Hazard") {
			SFEffectCreator.GetSingleTone().GetBombBoom(transform.position);
			Destroy(gameObject);
		}
		if (other.tag=="Enermy") {
			SFEffectCreator.GetSingleTone().GetBombBoom(transform.position);
			Destroy(gameObject);
		}
	}
}
