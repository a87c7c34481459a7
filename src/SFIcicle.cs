/*
 * An icicle that stays still for its first second, then flies left at 12 units per second.
 * Touching the player deals 1 damage and shows a hit effect, then the icicle is destroyed.
 */
using UnityEngine;

public class SFIcicle : MonoBehaviour {

	private float time;
	private GameObject Player;
	// Use this for initialization
	void Start () {
		time=Time.time;
		Player=SFGameManager.Manager().GetPlayerObj();
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time-time>=1) {
			transform.Translate(Vector3.left*Time.deltaTime*12);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject==Player) {
			SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().UnderAttack(1);
			// Playing the clip at a point keeps it audible after this object is destroyed two
			// lines below.
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			SFEffectCreator.GetSingleTone().GetHitEffect(other.transform.position);
			Destroy(gameObject);
		}
	}
}
