/*
 * A temporary rampage state. For m_speedTime seconds after Start, each call to SpecialBehaviour
 * holds the player at this object's position while easing their height toward 1, and carries the
 * first grabbed enemy along. After that, a single switch returns the player to a run at speed 10
 * and makes them invincible. The triggers keep hitting enemies and clearing hazards.
 */
using UnityEngine;

public class SFZhaoYunRampage : SFRampageBase 
{
	
	private float m_effectTime;
	private float m_startTime;
	private float m_speedTime = 1f;
	
	// Use this for initialization
	void Start () 
	{
		m_startTime = Time.time;
		isProtected = true;
		player = SFGameManager.Manager().GetPlayerObj().transform;
		m_charactorScript = player.GetComponent<SFCharactor>();
		m_charactorScript.SetSpeed(30f);
		m_charactorScript.m_Face.Angry();
	}
	
	private bool isProtected;
	
	private Transform player;
	
	private SFCharactor m_charactorScript;

	public override void SpecialBehaviour()
	{
		if (Time.time - m_startTime > m_speedTime)
		{
			// This flag makes the switch back happen once. Every later call returns at once.
			if (isProtected) 
			{
				isProtected = false;
				
				m_charactorScript.anim.Play("Run");
				m_charactorScript.anim.speed = 1.5f;
				m_charactorScript.SetSpeed(10f);
				
				m_charactorScript.MakeInvincible();
				m_charactorScript.PlayingSpecailAnim = false;
			}
			
			return;
		}
		
		if (grabbedEnemy)
		{
			grabbedEnemy.transform.position = player.position + Vector3.right;
		}
		
		Vector3 newPlayerPos = transform.position;
		// This moves a fraction 5·deltaTime of the way each call. At deltaTime 0.02, a height of 0
		// becomes 0.1.
		newPlayerPos.y = Mathf.Lerp(newPlayerPos.y, 1f, Time.deltaTime*5);
		player.transform.position = newPlayerPos;
		player.rigidbody2D.velocity = Vector2.zero;
		m_charactorScript.m_Face.Angry();
	}

	private float contactHitTime;

	private GameObject grabbedEnemy;

	private bool gotTarget;
	
	void OnTriggerStay2D(Collider2D other)
	{
		// One timer is shared by all enemies, so the 20-damage hits come at most every 0.1 seconds
		// in total, not per enemy.
		if (other.tag == "Enermy" && Time.time - contactHitTime >0.1f)
		{
			contactHitTime = Time.time;
			other.gameObject.SendMessage("UnderAttack", 20, SendMessageOptions.DontRequireReceiver);
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
		}
		
		if (other.tag == "Hazard")
		{
			SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
			Destroy(other.gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Only the first enemy that enters is grabbed, and it stays grabbed for the rest of the
		// state.
		if (!gotTarget && other.tag == "Enermy")
		{
			grabbedEnemy = other.gameObject;
			gotTarget = true;
		}
	}
}
