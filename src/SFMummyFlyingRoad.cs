/*
 * A platform that bobs around y 0.5 with gravity off until FallDown is set. Every collision makes
 * smoke. A player below it takes 1 damage and the platform is removed, while a player level with
 * or above it triggers CloseToYou on the boss's SFBossMummy.
 */
using UnityEngine;

public class SFMummyFlyingRoad : MonoBehaviour {
	private GameObject Player;
	private float angle;
	private bool FallDown;
	private float time;
	// Use this for initialization
	void Start () {
		Player=SFGameManager.Manager().GetPlayerObj();
		// Integer Random.Range gives a start phase of 0 to 179 radians, so separate platforms bob
		// out of step.
		angle=Random.Range(0,180);
		rigidbody2D.gravityScale=0;
		time=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (!FallDown) {
			Vector3 pos=transform.position;
			angle+=Time.deltaTime*5;
			float bob=Mathf.Cos(angle);
			bob *=0.5f;
			pos.y=Mathf.Lerp(pos.y,0.5f+bob,Time.deltaTime*2);
			transform.position=pos;
		}
		// When the platform is above the player and its x is less than 0.5 past the player's x,
		// including anywhere behind, gravity is switched on.
		if (transform.position.y>Player.transform.position.y) {
			if (transform.position.x-Player.transform.position.x<0.5f) {
				// The timed branch below does not touch gravityScale, so only this check gives the
				// platform a gravity scale of 1.
				rigidbody2D.gravityScale=1;
				rigidbody2D.isKinematic=false;
				FallDown=true;
			}
		}
		// 0.2 seconds after it is made the platform stops bobbing and is no longer kinematic.
		if (Time.time-time>0.2f) {
				rigidbody2D.isKinematic=false;
				FallDown=true;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		SFEffectCreator.GetSingleTone().GetSmokeEffect(transform.position);
		if (other.gameObject.tag=="Player") {
			if (other.transform.position.y < transform.position.y) {
				SFGameManager.Manager().AttackThePlayer(1);
				Destroy(gameObject);
			}else {
				SFGameManager.Manager().GetBossObj().GetComponent<SFBossMummy>().CloseToYou();
			}
		}
	}
}
