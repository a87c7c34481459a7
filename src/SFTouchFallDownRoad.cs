/*
 * Road piece given a kinematic Rigidbody2D on start. After the player's first collision, the piece
 * moves under physics for 0.05 s, freezes again until 0.25 s, then stays dynamic.
 */
using UnityEngine;

public class SFTouchFallDownRoad : MonoBehaviour {
	private bool shake;
	private Vector3 offset=new Vector3(0,1.25f,0);
	private float time;
	
	// Use this for initialization
	void Start () {
		gameObject.AddComponent<Rigidbody2D>();
		rigidbody2D.isKinematic=true;
	}
	
	// Update is called once per frame
	void Update () {
		if (shake) {
			if (Time.time-time>0.25f) {
				rigidbody2D.isKinematic=false;
			}else if (Time.time-time>0.05f) {
				rigidbody2D.isKinematic=true;
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		// Because shake is never cleared, any later collisions do not restart the timer.
		if (!shake) {
			if (other.gameObject.tag=="Player") {
				rigidbody2D.isKinematic=false;
				shake=true;
				time=Time.time;
			}
		}
	}
}
