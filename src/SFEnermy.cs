/*
 * Runs a 2D enemy through a small state machine. In the normal state it casts a short ray each
 * frame and, on touching the player, damages the player, plays its attack animation and moves to
 * Succeed. Damage arrives through UnderAttack, FreeDirectAttack or a stomp in ImStepOnYourHead.
 * Once health reaches zero the enemy is untagged, made a trigger and destroyed a second later,
 * spinning each frame in a direction that matches how it died. ReAttack returns it to the normal
 * state, and subclasses hook in through StartSpecial, SpecialBehaviour and
 * PrepareToAttackBehaviour.
 */
using UnityEngine;

public class SFEnermy : MonoBehaviour {
	private  enum State
	{
		normal,
		hitToOver,
		StepToOver,
		Succeed,
	}

	public enum Type
	{
		Normal,
		Shield,
		Spear,
	}

	private int m_Health=10;
	private int m_DefaultHealth;
	[HideInInspector]
	public Transform attackPos;
	
	
	private State m_State;
	public Type m_Type;
	Transform player;
	RaycastHit2D hit;
	float waitTime;
	bool readyToAttck;
	
	/// <summary>
	/// Shield doubling runs after StartSpecial, so a subclass that sets health there still gets
	/// doubled, e.g. 10 becomes 20.
	/// </summary>
	private void Start()
	{
		attackPos = transform.FindChild("attackPos");
		rigidbody2D.isKinematic = false;
		gameObject.layer = LayerMask.NameToLayer("Enermy");//set layer
		gameObject.tag = "Enermy";
		
		player = SFGameManager.Manager().GetPlayerObj().transform;
		
		StartSpecial();
		if(m_Type == Type.Shield)
		{
			m_Health *= 2;
		}
	}
	private void Update()
	{
		// Succeed has no case of its own, so after an attack the enemy does nothing per frame
		// until ReAttack sets the state back to normal.
		switch(m_State)
		{
		case State.normal:
				PrepareToAttack();
				break;
		case State.hitToOver:
				HitToOver();
				break;
		case State.StepToOver:
				StepToOver();
				break;
		default:
				break;
		}
		SpecialBehaviour();
	}
	public virtual void SpecialBehaviour()
	{
		
	}
	public virtual void StartSpecial()
	{
		
	}
	
	public virtual void PrepareToAttackBehaviour()
	{
		// The ray is only 0.1 units long. Its direction is left multiplied by the x scale, so a
		// positive scale looks left and a flipped, negative scale looks right.
		hit = Physics2D.Raycast(attackPos.position,Vector3.left * transform.localScale.x,0.1f);
		
		if(hit.transform != null)
		{
			if(hit.transform == player )
			{
				if(m_Type != Type.Shield){
					Attack();
				}else
				{
					// readyToAttck is only ever set to true here and never cleared. The
					// half-second wait therefore counts from the first frame the player was in
					// reach, and later contacts find the wait already passed.
					if(!readyToAttck)
					{
						readyToAttck = true;
						waitTime = Time.time;
					}
					if(Time.time - waitTime >= 0.5f)
					{
						Attack();
					}
				}
			}
		}
	}
	void Attack()
	{
		SFGameManager.Manager().AttackThePlayer(1);
		// Leaving the normal state stops the raycast, so one contact deals one point of damage
		// until ReAttack is called.
		m_State = State.Succeed;
		GetComponent<Animator>().Play("Attack");
	}
	
	void ImStepOnYourHead()
	{
		// Spear enemies ignore stomps completely: no damage, no sound and no BeStepBehaviour
		// message.
		if(m_Type != Type.Spear)
		{
			// A stomp removes 20, so a default enemy dies at once (10 - 20 = -10), and so does a
			// doubled Shield enemy (20 - 20 = 0).
			m_Health -= 20;
			SoundPlayer.GetSoundPlayer().PlayStepOnEnermySound();
			
			
			// The state check stops Over and the knockback from running a second time if the enemy
			// is stomped again while it spins.
			if(m_Health <= 0 && m_State != State.StepToOver)
			{
				m_State = State.StepToOver;
				Over ();
				rigidbody2D.AddForce(-Vector2.right*10);
			}
			
			
			gameObject.SendMessage("BeStepBehaviour",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private float pitch;
	public void UnderAttack(int harm)
	{
		// The pitch is chosen from health before this hit lands: 10 or less gives a random 1.6 to
		// 1.9, anything higher gives 1.5.
		if(m_Health<=10)
		{
			pitch = Random.Range(1.6f,1.9f);
		}else
			pitch = 1.5f;
		
		m_Health -= harm;
		
		if(m_Health <= 0)
		{

			m_State = State.hitToOver;
			// With gravity off, the up-right push of 800 carries the enemy away in a straight line
			// instead of an arc.
			rigidbody2D.gravityScale = 0;
			Over();
			rigidbody2D.AddForce((Vector2.up+Vector2.right)*800);
			SoundPlayer.GetSoundPlayer().PlayHitFlyVoice(pitch);
		}
		
		// The damage number pops up for every hit, including hits that are not fatal.
		SFPopNumManager.GetManager().PopNum(harm,transform.position);
	}
	
	void FreeDirectAttack(int harm)
	{
		// This path works like UnderAttack but applies no push, plays no sound and shows no
		// number.
		m_Health -= harm;
		if(m_Health<=0)
		{
			m_State = State.hitToOver;
			rigidbody2D.gravityScale = 0;
			Over();
		}
	}
	
	
	void StepToOver()
	{
		// 1800 degrees per second is five full turns per second. A stomp spins the enemy
		// counter-clockwise and a hit spins it clockwise.
		transform.Rotate(Vector3.forward*1800*Time.deltaTime);
	}
	void HitToOver()
	{
		transform.Rotate(-Vector3.forward*1800*Time.deltaTime);
	}
	
	void Over()
	{
		rigidbody2D.isKinematic = false;
		// The trigger collider stops the dying enemy from blocking anything. Clearing the tag
		// takes it out of tag checks such as the one in SFHazard.
		collider2D.isTrigger = true;
		gameObject.tag = "Untagged";
		
		Destroy(gameObject,1f);
	}
	
	void PrepareToAttack()
	{
		PrepareToAttackBehaviour();
	}
	
	void ReAttack()
	{
		// This is the only path in this class from Succeed back to attacking.
		m_State = State.normal;
	}
	
	void AttackSucceed()
	{
		gameObject.SendMessage("HitTheTarget",SendMessageOptions.DontRequireReceiver);
	}
	
	public void SetHealth(int h)
	{
		// If this is called before Start on a Shield enemy, Start doubles the value it sets.
		m_Health = h;
	}
	public void SetDefaultHealth(int h)
	{
		m_DefaultHealth = h;
	}
	public int GetDefaultHealth()
	{
		return m_DefaultHealth;
	}
	
	
}
