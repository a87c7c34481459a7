/*
 * A shark that waits kinematic and then jumps straight up at the approaching player. It shows a
 * single warning at a signed distance under 4 and jumps under 2. It damages the player on its
 * first trigger contact only.
 */
using UnityEngine;

public class SFShark : MonoBehaviour 
{
	
	private float height = 5;
	
	private GameObject Player;
	
	private bool attack;
	
	private float jumpSpeed;
	
	// Use this for initialization
	void Start () 
	{
		Player = SFGameManager.Manager().GetPlayerObj();
		// This is the launch speed needed to reach the height under an acceleration of 40: sqrt(5
		// × 2 × 40) = 20.
		jumpSpeed = Mathf.Sqrt(height * 2 * 40f);
		rigidbody2D.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!attack)
		{
			float dis = transform.position.x - Player.transform.position.x;
			
			// Attack runs before the warning check. If the player crosses from beyond 4 to below 2
			// in one frame, both happen in that frame, and after that the attack flag stops all
			// further checks.
			if (dis < 2f)
			{
				Attack();
			}
			
			if (!hadTip)
			{
				if (dis < 4f)
				{
					SFPopNumManager.GetManager().PopWarningOverHead(transform.position + Vector3.up * 4f);
					hadTip = true;
				}
			}
		}
	}
	
	private bool hadTip;
	
	private bool HadCatch;
	
	private GameObject Target;
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (!HadCatch && other.tag == "Player")
		{
			Yao();
			HadCatch = true;
			other.GetComponent<SFCharactor>().UnderAttack(1);
		}
	}
	
	void Attack()
	{
		// Turning physics on lets gravity bring the shark back down after the upward launch.
		rigidbody2D.isKinematic = false;
		rigidbody2D.velocity = new Vector3(0,jumpSpeed,0);
		attack = true;
	}
	
	void Yao()
	{
		GetComponent<Animator>().Play("Attack");
	}
}
