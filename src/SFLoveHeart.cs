/*
 * A pickup that eases toward the player's x while bobbing around its starting height. On touching
 * the Player tag it calls Happy, spawns heart, and destroys itself.
 */
using UnityEngine;

public class SFLoveHeart : MonoBehaviour {

	public GameObject heart;
	
	private Transform player;

	private float y;
	private float angle;
	// Use this for initialization
	void Start () {
		player=SFGameManager.Manager().GetPlayerObj().transform;
		y=transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos=transform.position;
		// A Lerp factor of deltaTime closes only a small fraction of the gap each frame, so the
		// pickup trails the player rather than matching it.
		pos.x=Mathf.Lerp(pos.x,player.position.x,Time.deltaTime);
		angle+=Time.deltaTime*15;
		// angle grows 15 radians per second, so the 0.5-unit cosine swing repeats about every 0.42
		// seconds.
		float posy=Mathf.Cos(angle);
		posy *=0.5f;
		pos.y=Mathf.Lerp(pos.y,y+posy,Time.deltaTime*2);
		transform.position=pos;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Player") {
			other.GetComponent<SFCharactor>().Happy();
			Instantiate(heart,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
