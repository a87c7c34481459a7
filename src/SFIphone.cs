/*
 * Companion that hovers 1 left of and 1 above the player with a small bob. When it touches a
 * "Hazard", it fires a bullet at it, at most once every 10 seconds.
 */
using UnityEngine;

public class SFIphone : MonoBehaviour
{
	
	private Transform Player;
	private Quaternion restRotation;
	public GameObject bullet;
	private float angle;
	private float lastShotTime;
	private Transform Target;
	void Start ()
	{
		Player = SFGameManager.Manager().GetPlayerObj().transform;
		restRotation = Quaternion.Euler(new Vector3(0,0,-90));
		transform.rotation = restRotation;
	}
	
	void Update ()
	{
		Follow();
	}
	
	void Attack()
	{
		// Aims the right axis at the target only long enough to spawn the bullet with that
		// rotation, then restores the resting rotation.
		transform.right =  Target.position - transform.position;
		Instantiate(bullet,transform.position,transform.rotation) ;
		transform.rotation = restRotation;
	}
	
	void Follow()
	{
		Vector3 tempPos = Player.position;
		tempPos.x--;
		tempPos.y++;
		angle += Time.deltaTime * 15;
		float bob = Mathf.Cos(angle);
		bob *= 0.5f;
		// The position starts fresh from the player each frame, so the bob never builds up. With t
		// = deltaTime*2, at 60 fps the offset is at most about 0.5 × 0.033 ≈ 0.017 units.
		tempPos.y = Mathf.Lerp(tempPos.y,tempPos.y + bob,Time.deltaTime*2);
		transform.position = tempPos;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// lastShotTime starts at 0, so the first shot can only happen once game time passes 10 seconds.
		if(other.gameObject.tag == "Hazard" && Time.time - lastShotTime > 10)
		{
			lastShotTime = Time.time;
			Target = other.transform;
			Attack();
		}
	}

}
