/*
 * Turns the missile toward Target for a random 1 to 1.5 seconds after Start, then flies it along
 * its local left axis; touching a Player-tagged collider reports one damage to SFGameManager.
 */
using UnityEngine;

public class SFMissile : MonoBehaviour 
{
	//Public
	public Transform Target;
	
	//Private
	private float speed = 5.0F;
	private float time;
	private float lockTime;
	private float angle;

	//functional methods
	void Start () 
	{
		time = Time.time;
		lockTime = Random.Range(1.0F, 1.5F);
	}

	void Update () 
	{
		if( Time.time - time <= lockTime)
		{
			Locking();
		}else
		{
			Attack();
		}
	}
	
	//Custom Methods

	private void Locking()
	{
		angle = Mathf.LerpAngle(angle, ConvertAngle(), Time.deltaTime * 12.0F);
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}

	private void Attack()
	{
		transform.Translate(Vector3.left * Time.deltaTime * speed);
	}


	/* *
	 * Convert missile angle
	 * */
	private float ConvertAngle()
	{
		// Offsets run from Target to the missile, so local left faces Target: missile (3,0),
		// Target (0,0) gives 0 degrees.
		float dx = this.transform.position.x - Target.position.x;
		float dy = this.transform.position.y - Target.position.y;
		float rad = Mathf.Atan2(dy, dx);
		//弧度转角度
		float degrees = rad * 180.0F / Mathf.PI;
		return degrees;
	}

	//On Collider With Player
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			SFGameManager.Manager().AttackThePlayer(1);
		}
	}

}
