/*
 * Companion pet that follows the player. Start reads the pet's spirit and level, grows the child
 * Mode by 5% per level and shortens the skill interval by 5% per level. Update keeps the pet 2
 * units behind the player and calls Skill once per interval. A pet with no spirit shows a hungry
 * sprite, loses energy and removes itself after five seconds. FixedUpdate makes it jump when it is
 * airborne below the player or facing a tall wall, and lifts it back up if it falls.
 */
using UnityEngine;

public class SFPatBase : MonoBehaviour {
	
	public float reFreshTime = 30f;
	
	private Transform groundCheck;
	private Animator m_Animator;
	[HideInInspector]
	public Transform Player;
	[HideInInspector]
	public float time;
	
	public Sprite Hungry;
	public int m_level;
	private int m_Spirit;
	
	private float energy = 1;
	
	private float rnd;
	
	private Vector3 groundRayOffset = Vector3.one * 0.2f;
	private Vector3 forwardOffset = Vector3.right;
	// Use this for initialization
	void Start()
	{
		m_Spirit = MyInfo.GetMyPetSpirit();
		Player = SFGameManager.Manager().GetPlayerObj().transform;
		groundCheck = transform.FindChild("GroundCheck");
		gameObject.layer = LayerMask.NameToLayer("Pet");
		m_Animator = GetComponent<Animator>();
		
		m_level = SFPlayerDataManager.DataManager().GetPatLevel();
		
		transform.FindChild("Mode").localScale = Vector3.one*(1+m_level*0.05f);
		
		// For example, level 4 gives 30 - 30 * 4 * 0.05 = 24 seconds. At level 20 or above the
		// interval drops to zero or below, so Skill fires almost every frame.
		reFreshTime -= reFreshTime*m_level*0.05f;
		
		// This setting is global, so it affects every Enermy and Pet object, not just this pet.
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"),LayerMask.NameToLayer("Pet"),true);
		
		
		if(m_Spirit <= 0)
		{
			SFTipeManager.GetManager().GetHungryTip(transform);
			transform.FindChild("Mode").GetComponent<SpriteRenderer>().sprite = Hungry;
		}
		startTime = Time.time;
	}
	
	float startTime;
	
	bool dontWantToRun;
	
	void Update()
	{
		if(m_Spirit <= 0)
		{
			// Energy falls from 1 toward 0 over the five seconds and scales the bounce height in
			// OnCollisionEnter2D.
			energy -= Time.deltaTime*0.2f;
			
			if(Time.time - startTime > 5)//5 second to go ,and kill yourself
			{
				dontWantToRun = true;
				SFEffectCreator.GetSingleTone().GetSmokeEffect(transform.position);
				Destroy(gameObject);
			}
		}
			if(!dontWantToRun)
			{
			Vector3 pos = transform.position;
			// The lerp factor is Time.time, which is clamped to 1 after the first second, so x
			// snaps to the player's x minus 2 every frame.
			pos.x = Mathf.Lerp(pos.x,Player.position.x-2,Time.time);
			transform.position = pos;
			
			
			//Skill Counter
			if(Time.time - time > reFreshTime)
			{
				Skill ();
				time = Time.time;
			}
			}
	}
	
	void FixedUpdate()
	{
		//pet jump when player jump
		if(Physics2D.Raycast(transform.position+groundRayOffset,-Vector2.up).transform == null)
		{
			if(rigidbody2D.velocity.y <= 0)
			{
				
				if(transform.position.y < Player.position.y)
				{
					
					Vector2 velocity = rigidbody2D.velocity;
					
					velocity.y = 5;
					rigidbody2D.velocity = velocity;
					GetComponent<Animator>().Play("DoubleJump");
				}
			}
		}
		
		Transform forwardHit = Physics2D.Raycast(transform.position+forwardOffset,Vector2.right).transform;
		if(forwardHit && forwardHit.gameObject.layer == LayerMask.NameToLayer("Ground"))
		{
			// It hops only when the ground object ahead sits more than 1.6 units above the pet.
			if(transform.position.y + 1.6 < forwardHit.transform.position.y)
			{
				rigidbody2D.velocity = new Vector2(0,5);
			}
		}
		
		// A pet that falls below y = -3 is moved up to the player's height.
		if(transform.position.y<-3)
		{
			Vector3 pos = transform.position;
			pos.y = Player.position.y;
			transform.position = pos;
		}
	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(!dontWantToRun && other.gameObject.layer == LayerMask.NameToLayer("Ground"))//解决宠物卡墙问题
		{
			Vector2 velocity = rigidbody2D.velocity;
			// At full energy the bounce is 5. A hungry pet's bounce shrinks as energy drains.
			velocity.y = 5*energy;
			rigidbody2D.velocity = velocity;
		}
	}
	
	public virtual void Skill()
	{
		
	}
}
