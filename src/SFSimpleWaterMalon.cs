/*
 * An enemy melon that moves left at speed, 6 by default, and is removed 6 units behind the camera.
 * Touching the Player deals 1 damage. The first Energy hit launches it up and to the right under
 * physics and stops its scripted movement, after which an Enermy hit deals 30 damage.
 */
using UnityEngine;

public class SFSimpleWaterMalon : MonoBehaviour {

	private bool beHitBack=false;
	private int speed=6;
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
			// The guard lets only the first Energy hit relaunch the melon, although every Energy
			// object it touches is still destroyed.
			if (!beHitBack) {
				rigidbody2D.isKinematic=false;
				beHitBack=true;
				rigidbody2D.velocity=new Vector2(15,10);
			}
		}
		if (beHitBack && other.tag=="Enermy") {
			other.gameObject.SendMessage("UnderAttack",30);
			SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(transform.position);
			Destroy(gameObject);
		}
	}
	
	void EnermyArmo()
	{
		transform.Translate(Vector3.left*Time.deltaTime*speed,Space.Self);
		if (Camera.main.transform.position.x-transform.position.x>6) {
			Destroy(gameObject);
		}
	}
	
	public void SetSpeed(int d)
	{
		speed=d;
	}
}
