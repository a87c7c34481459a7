/*
 * An enemy melon that moves left at speed, 3 by default. If it gets 6 units behind the camera it
 * reports a boss miss and is removed. Touching the Player deals 1 damage. An Energy hit launches
 * it back under physics, and it then damages the first Enermy it meets.
 */
using UnityEngine;

public class SFWatermalone : MonoBehaviour {

	private bool beHitBack=false;
	private int speed=3;
	// Update is called once per frame
	void Update () {
		if (!beHitBack) {
			EnermyArmo();
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Player") {
			other.gameObject.SendMessage("UnderAttack",1);
			SFEffectCreator.GetSingleTone().GetHitEffect(transform.position);
			Destroy(gameObject);
		}
		if (other.tag=="Energy") {
			Destroy(other.gameObject);
			if (!beHitBack) {
				rigidbody2D.isKinematic=false;
				beHitBack=true;
				rigidbody2D.velocity=new Vector2(15,10);
			}
		}
		if (beHitBack && other.tag=="Enermy") {
			// Integer Random.Range excludes the upper bound, so the damage is 90 to 149.
			int damage=Random.Range(90,150);
			other.gameObject.SendMessage("UnderAttack",damage);
			SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(transform.position);
			Destroy(gameObject);
		}
	}
	
	void EnermyArmo()
	{
		transform.Translate(Vector3.left*Time.deltaTime*speed,Space.Self);
		// Only melons that have not been hit back reach this check, because Update stops calling
		// this method once beHitBack is set.
		if (Camera.main.transform.position.x-transform.position.x>6) {
			MissTarget();
			Destroy(gameObject);
		}
	}
	
	void MissTarget()
	{
		SFGameManager.Manager().BossAttackMiss();
	}
	
	public void SetSpeed(int d)
	{
		speed=d;
	}
}
