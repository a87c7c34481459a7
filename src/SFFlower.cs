/*
 * A hazard that snaps at the player and holds them in its mouth. Update picks the attack animation
 * from where the player stands: it plays UpAttack when the player is more than 1.28 above and
 * within 1 unit horizontally, and otherwise plays ForwardAttack within 1.4 units. While a
 * capturable player stays in the trigger, they are pinned to MouthPos. PlayerWin or PlayerFail
 * then ends the capture.
 */
using UnityEngine;

public class SFFlower : SFCapturer
{
	private GameObject Player;
	
	private Transform MouthPos;
	
	private bool isAttacking;
	
	private float time;
	
	// Use this for initialization
	void Start () 
	{
		gameObject.tag = "Hazard";
		
		Player = SFGameManager.Manager().GetPlayerObj();
		MouthPos = transform.FindChild("MouthPos");
		
		collider2D.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float dis = Mathf.Abs(transform.position.x - Player.transform.position.x);
		
		if (Player.transform.position.y - transform.position.y > 1.28)
		{
			if (dis < 1f)
			{
				UpAttack();
			}
		}
		else
		{
			if (dis < 1.4f)
			{
				ForwardAttack();
			}
		}
	}

	void UpAttack()
	{
		GetComponent<Animator>().Play("UpAttack");
	}
	
	void ForwardAttack()
	{
		GetComponent<Animator>().Play("ForwardAttack");
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject == Player && Player.GetComponent<SFCharactor>().CanBeCapture())
		{
			Player.transform.position = MouthPos.position;
			Player.rigidbody2D.velocity = Vector2.zero;
			
			// Only the first frame of contact sends BeCapture; later frames just keep the player
			// pinned.
			if (!isAttacking)
			{
				isAttacking = true;
				Player.SendMessage("BeCapture", gameObject);
			}
		}
	}
	
	public override void PlayerWin()
	{
		Player.SendMessage("BreakFree");
		SFEffectCreator.GetSingleTone().GetExplosionEffect(transform.position);
		Destroy(gameObject);
	}
	
	public override void PlayerFail()
	{
		Player.SendMessage("Over");
		// Clearing the flag before Destroy keeps OnDestroy from sending BreakFree after Over. Only
		// this component is removed, not the object.
		isAttacking = false;
		Destroy(this);
	}
	
	/// <summary>
	/// If the flower is destroyed while still holding the player, the player is freed.
	/// </summary>
	void OnDestroy()
	{
		if (Player && isAttacking)
		{
			Player.SendMessage("BreakFree");
		}
	}
}
