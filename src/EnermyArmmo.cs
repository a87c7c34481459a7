using UnityEngine;

/// <summary>
/// Boss shot moving left at speed units per second, 3 by default.
/// </summary>
public class EnermyArmmo : MonoBehaviour {

	private int speed=3;
	
	// Update is called once per frame
	void Update () {
		EnermyArmo();
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Player") {
			other.gameObject.SendMessage("UnderAttack",1);
			SFEffectCreator.GetSingleTone().GetHitEffect(transform.position);
			Destroy(gameObject);
		}
	}
	
	void EnermyArmo()
	{
		transform.Translate(Vector3.left*Time.deltaTime*speed);
		// More than 6 units behind the camera counts as a miss for the boss.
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
