/*
 * Runs the player's auto-running hero. Each frame it eases toward a fixed offset behind the main
 * camera and moves right at Speed. It also times out the air-dash and fly modes and turns new
 * touches or editor clicks into jumps while physics contact reports ground. Hits, healing, energy
 * and slowdowns come in through public methods called by other objects, and each change to health,
 * energy or speed is pushed to SFGameManager for the UI. m_state gates most actions: Over stops
 * Update entirely, BeCapture blocks jumping and attacking, and Titan adds 20 damage and blocks
 * slowdowns. Subclasses customise rampage, skills, hits and damage blocking through the virtual
 * hooks.
 */
using UnityEngine;

public class SFCharactor : MonoBehaviour {

	/// <summary>
	/// Timed movement mode polled by StateController; None means no timer is running.
	/// </summary>
	private enum ActionState
	{
		None,
		AirSpeed,
		Fly
	}

	public enum State
	{
		Normal,
		Over,
		Titan,
		BeCapture,
		Revieve
	}

	public string ArmmoName;
	public int health = 3;
	/// <summary>
	/// SetEnergy keeps this in 0..100; Rampage needs exactly 100, and AirSpeed needs at least 10
	/// and costs 10.
	/// </summary>
	private int Energy = 100;

	public GameObject m_Rampage;
	[HideInInspector] public Animator anim;
	[HideInInspector] public Transform attackPos;
	[HideInInspector] public GameObject RampageClone;
	private GameObject Armo;

	public float RampageTime = 5f;
	public int m_Level;
	public int ATK = 9;

	public float skillUpLevel = 0.1f;
	public float SkillRecoverTime;

	/// <summary>
	/// Seconds an air dash lasts before StateController calls ReleaseAirSpeed.
	/// </summary>
	private float m_AirSpeedTime = 0.18f;
	/// <summary>
	/// Length of the fly window in seconds; SetHeroDataByLevel replaces it with 2 + 0.1 per level.
	/// </summary>
	private float m_FlyTime = 2f;
	private Transform groundCheck;
	private SpriteRenderer sprite;
	/// <summary>
	/// Cruise speed set by SetLevelSpeed; MoveToRight eases Speed up toward it, and the release
	/// paths reset Speed to it.
	/// </summary>
	private float levelSpeed;
	private float Speed = 6.5f;
	private float startPosX;
	private float m_AttackRange = 2f;
	private float distanceToCamera = 2.2f;
	
	[HideInInspector] public SFFaceController m_Face;
	[HideInInspector] public SFVoiceBase m_Voice;
	[HideInInspector] private SFWeaponBase m_Weapon;
	[HideInInspector] private SFArmorBase m_Armor;

	public State m_state = State.Normal;
	private ActionState m_ActionState = ActionState.None;
	/// <summary>
	/// Layer index that OnCollisionStay2D compares colliders against to detect ground.
	/// </summary>
	private	int groundlayer = LayerMask.NameToLayer("Ground");

	public bool isUnderAttack = false;
	public bool isRampageing = false;
	public bool isInvincible = false;
	public bool PlayingSpecailAnim = false;
	private GameObject TitanMask;

	private int m_WeaponATK;
	private int maxHealth;
	private bool hadJump = false;
	private bool isGrounded = false;
	private bool onGround;
	private float rampageStartTime;
	private RaycastHit2D hit;
	/// <summary>
	/// Frame of the last Jump; DoubleJump refuses to fire in that same frame, so one tap cannot
	/// trigger both.
	/// </summary>
	private int jumpFrame;
	private bool hadDoubleJump = false;
	private bool hadTrebleJump = false;
	private float m_AirSpeedStartTime;
	private bool canFly = false;
	private bool hadStartFly = false;
	private float m_FlyStartTime;
	private float m_Timer;
	private GameObject m_cloud;
	/// <summary>
	/// Bonus damage stacked by SetExtraATK; the next HitTheTargetEffect spends it and resets it to
	/// 0.
	/// </summary>
	private int ExtATK = 0;
	private int m_damage;
	private float beAttackStartTime;
	private float lastShineTime;
	private bool changeColor;
	private GameObject DefaultWeapon;
	/// <summary>
	/// Optional follower set by ImTheOneYouHadSave; every use is null-checked, and it mirrors the
	/// hero's jumps and moods.
	/// </summary>
	private SFDCFollow m_theBeauty;

	/// <summary>
	/// Order matters here: LoadArmo sets both Armo and DefaultWeapon before any Attack can fire,
	/// and maxHealth is taken from the Inspector health value, which SetHealth never lets health
	/// exceed.
	/// </summary>
	void Start()
	{
		transform.position = SFGameManager.Manager().GetStartPos();
		anim = gameObject.GetComponent<Animator>();
		groundCheck = transform.FindChild("groundCheck");
		attackPos = transform.FindChild("attackPos");
		m_Face = transform.FindChild("Face").GetComponent<SFFaceController>();
		sprite = GetComponent<SpriteRenderer>();
		gameObject.layer = LayerMask.NameToLayer("Player");
		LoadArmo(ArmmoName);
		SetSpeed(SFGameManager.Manager().GetPlayerStartSpeed());
		startPosX = transform.position.x;
		SetHeroDataByLevel(SFPlayerDataManager.DataManager().GetRoleLevel());
		m_Voice = GetComponent<SFVoiceBase>();
		LoadSpecialObj();
		maxHealth = health;
		SFGameManager.Manager().UpdateUItLife(health);
		// TitanMask is optional; it stays hidden until UtrMan shows it, and ReleaseTitan hides it
		// again.
		if(transform.FindChild("TitanMask"))
		{	
			TitanMask = transform.FindChild("TitanMask").gameObject;
			TitanMask.SetActive(false);
		}
	}

	public virtual void LoadSpecialObj()
	{
		return;
	}

	void Update()
	{
		if(m_state != State.Over)
		{
			TraceTheCamera();
			MoveToRight();
			StateController();
			// Falling onto an enemy (the feet probe on the Enermy layer) stomps its head and bounces.
			hit = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Enermy"));
			// This counts only while descending, so rising through an enemy is not a stomp.
			if(hit.transform != null && rigidbody2D.velocity.y < 0f)
			{
				hit.transform.SendMessage("ImStepOnYourHead", SendMessageOptions.DontRequireReceiver);
				Jump();
			}

			// The blink and the ignored enemy collisions last 2 seconds from the hit, and then
			// Recover undoes both.
			if(isUnderAttack)
			{
				Shine();
				if(Time.time - beAttackStartTime >= 2f)
				{
					Recover();
				}
			}

			if(isRampageing)
			{
				SFGameManager.Manager().ActiveFlyingRoad();
			}

			// The jump input is read once per rendered frame, on the ground contact the last
			// physics step found; a paused game runs no physics step, so it starts no jump.
			if(onGround && Time.timeScale > 0)
			{
				if(Input.touchCount > 0)
				{
					for(int i=0; i<Input.touchCount; i++)
					{
						Vector3 position = Input.GetTouch(i).position;
						// Touches that SFTouchSystem places on the left are left to other input.
						// Several new touches in one frame each call Jump, which just sets the
						// same velocity again.
						if(Input.GetTouch(i).phase == TouchPhase.Began && !SFTouchSystem.OnTouchLeft(position))
						{
							Jump();
							if(m_theBeauty)
								m_theBeauty.Jump();
						}
					}
				}
			
				if(Application.platform == RuntimePlatform.WindowsEditor && Input.GetMouseButtonDown(0)) 
				{
					Jump();
				if(m_theBeauty)	
					m_theBeauty.Jump();	
				}
			}
		}
	}

	void FixedUpdate()
	{
		// Each physics step finds the ground contact afresh in OnCollisionStay2D.
		onGround = false;
	}

	public virtual void Skill()
	{
		//override this func to do other skill
		return;
	}

	public virtual void RampageBehaviour()
	{
		//override this func to do something when rampaging start
		// The default hero has no rampage object to end it, so it ends after RampageTime here.
		Invoke("FinishRampage", RampageTime);
	}

	public virtual void LongPressJumpButtonBehaviour()
	{
		return;
	}

	public virtual void TrebleJumpBehaviour()
	{
		//override this func to do other skill when click jump button three times
		return;
	}
	
	/// <summary>
	/// Polls the timers that AirSpeed and Fly start; in None it does nothing.
	/// </summary>
	private void StateController()
	{
		switch (m_ActionState) 
		{
			case ActionState.AirSpeed:
			{
				if(Time.time - m_AirSpeedStartTime >= m_AirSpeedTime)
				{
					ReleaseAirSpeed();
				}
				break;
			} 
			case ActionState.Fly:
			{
				if(Time.time - m_FlyStartTime >= m_FlyTime)
				{
					ReleaseFly();
				}
				break;
			}
		}
	}

	private void SuitBehaviour()
	{
		isGrounded = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground"));
		if(isGrounded)
		{
			if(rigidbody2D.velocity.y <= 0.1f)
			{
				hadJump = false;
				hadDoubleJump = false;
				hadTrebleJump = false;
				hadStartFly = false;
				if(m_ActionState == ActionState.AirSpeed)
					ReleaseAirSpeed();
				if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack") && !PlayingSpecailAnim)
				{
					anim.Play("Run");
					canFly = true;
				}
			}
		}
	}

	/// <summary>
	/// Spends the whole bar of exactly 100 energy. The default RampageBehaviour schedules
	/// FinishRampage, so an override that replaces it takes over ending the rampage.
	/// </summary>
	public void Rampage() //暴走
	{
		if(m_state != State.BeCapture)
		{
			if(Energy == 100 && !isRampageing)
			{
				anim.Play("Rampage");
				isRampageing = true;
				PlayingSpecailAnim = true;
				MakeInvincible();
				SFGameManager.Manager().Rampage();
				RampageBehaviour();
				m_Voice.Special();
				SetEnergy(-100);
			}
		}
	}

	/// <summary>
	/// Because m_state is set to Normal first, the capture check inside NormalState always passes
	/// here, which also restores cruise speed and vulnerability.
	/// </summary>
	public void FinishRampage()//结束暴走
	{
		if(m_state != State.Over)
		{
			m_state = State.Normal;
			NormalState();
			isRampageing = false;
			PlayingSpecailAnim = false;
			Destroy(RampageClone);
			ReleaseInvincible();
			FinishRampageBehaviour();
			SFEffectCreator.GetSingleTone().GetSFBoomEffect(transform.position, transform);
		}
	}
	
	public virtual void FinishRampageBehaviour()
	{
		//override this func to do something when rampaging over
		return;
	}

	/// <summary>
	/// Only accelerates. With Speed 6.5, levelSpeed 10 and deltaTime 0.02, the new Speed is 6.5 +
	/// 3.5 × 0.01 = 6.535. A Speed above levelSpeed, as during AirSpeed, is kept until a release
	/// resets it.
	/// </summary>
	private void MoveToRight()
	{
		if(Speed < levelSpeed && m_state != State.BeCapture)
		{
			Speed = Mathf.Lerp(Speed, levelSpeed, Time.deltaTime * 0.5f);
		}
		transform.Translate (Vector3.right * Time.deltaTime * Speed, Space.World);
	}

	private void MoveToLeft()
	{
		transform.Translate (Vector3.left * Time.deltaTime * Speed, Space.World);
	}

	/// <summary>
	/// Sets vertical velocity to 12 and horizontal velocity to 0, since forward motion comes from
	/// Translate in MoveToRight, not from the rigidbody.
	/// </summary>
	public void Jump()
	{
		if(m_state != State.BeCapture)
		{
			jumpFrame = Time.frameCount;
			hadJump = true;
			rigidbody2D.velocity = new Vector2(0, 12f);
			if(!PlayingSpecailAnim)
			{
				anim.Play("Jump");
				SoundPlayer.GetSoundPlayer().PlayJumpSound();
			}
		}
	}

	/// <summary>
	/// Needs a Jump made in an earlier frame of the same airtime; the landing reset in
	/// OnCollisionStay2D re-arms both flags.
	/// </summary>
	private void DoubleJump()
	{
		if(Time.frameCount != jumpFrame && m_state != State.BeCapture && hadJump && !hadDoubleJump)
		{
			if(!PlayingSpecailAnim)
			{
				anim.Play("DoubleJump");	
				if(m_theBeauty)	
					m_theBeauty.DoubleJump();
			}	
			hadDoubleJump = true;
			rigidbody2D.velocity = new Vector2(0, 10);
		}
	}

	/// <summary>
	/// Checks no state or flags itself.
	/// </summary>
	public void TrebleJump()
	{
		anim.Play("TrebleJump");
		rigidbody2D.velocity = new Vector2(0, 10);
	}

	/// <summary>
	/// Runs the hook at most once per airtime, and only after a double jump.
	/// </summary>
	private void TrebleClickJumpButton()
	{
		if(hadDoubleJump && !hadTrebleJump)
		{
			TrebleJumpBehaviour();
			hadTrebleJump = true;
		}
	}

	private void LongPressJumpButton()
	{
		LongPressJumpButtonBehaviour();
	}

	/// <summary>
	/// Zeroes vertical velocity and gravity so the dash stays level, then sets Speed to levelSpeed
	/// + 12; for example, levelSpeed 8 gives 20 until ReleaseAirSpeed. A second call during a dash
	/// restarts the timer and charges 10 energy again.
	/// </summary>
	public void AirSpeed()
	{
		if(m_state != State.Over)
		{
			if(Energy >= 10 && m_state != State.BeCapture)
			{
				m_ActionState = ActionState.AirSpeed;
				m_AirSpeedStartTime = Time.time;
				Vector2 Vel = rigidbody2D.velocity;
				Vel.y = 0.0f;
				rigidbody2D.velocity = Vel;
				rigidbody2D.gravityScale = 0.0f;
				Speed = levelSpeed + 12f;
				SetEnergy(-10);
				SFEffectCreator.GetSingleTone().GetAirSpeedEffect(transform.position, transform);
			}
			else
			{
				return;
			}
		}
	}	

	/// <summary>
	/// Sets gravity back to 1 whatever its value before the dash.
	/// </summary>
	private void ReleaseAirSpeed()
	{
		m_ActionState = ActionState.None;
		Speed = levelSpeed;
		rigidbody2D.gravityScale = 1.0f;
	}

	/// <summary>
	/// Any energy above 0 allows this, but none is spent. Velocity is zeroed only while falling, so
	/// repeated calls hold the hero level until ReleaseFly clears canFly. The timer starts once per
	/// airtime because hadStartFly is cleared only on landing.
	/// </summary>
	public void Fly()
	{
		if( GetEnergy() > 0)
		{
			if(canFly == true && hadDoubleJump)
			{
				if(rigidbody2D.velocity.y < 0)
				{
					Vector2 Vel = rigidbody2D.velocity;
					Vel.y = 0;
					rigidbody2D.velocity = Vel;
					if(m_theBeauty)
						m_theBeauty.IFly();
				}
			}
			if(!hadStartFly)
			{					
				hadStartFly = true;
				m_FlyStartTime = Time.time;
				m_ActionState = ActionState.Fly;
			}
		}
	}

	/// <summary>
	/// canFly stays false until the next landing plays Run and sets it again.
	/// </summary>
	private void ReleaseFly()
	{
		m_ActionState = ActionState.None;
		canFly = false;
	}

	/// <summary>
	/// Scales x and y to 1.5 and leaves z as it was.
	/// </summary>
	private void Titan()
	{
		Vector3 TitanScale = transform.localScale;
		TitanScale.x = 1.5f;
		TitanScale.y = 1.5f;
		transform.localScale = TitanScale;
		m_state = State.Titan;
		MakeInvincible();
		SFPopNumManager.GetManager().PopSuper(transform.position);
	}

	/// <summary>
	/// The scale reset to Vector3.one and the mask hiding sit outside the Over check, so they run
	/// even after death.
	/// </summary>
	private void ReleaseTitan()
	{
		if(m_state != State.Over)
		{
			m_state = State.Normal;
			m_Face.Normal();
			ReleaseInvincible();
			SFEffectCreator.GetSingleTone().GetSFBoomEffect(transform.position, transform);
		}
		transform.localScale = Vector3.one;
		if(TitanMask)
		{
			TitanMask.SetActive(false);
		}
	}

	public void UtrMan()
	{
		if(TitanMask)
			TitanMask.SetActive(true);
	}

	/// <summary>
	/// Example: camera x 20, hero x 17, deltaTime 0.02 gives a target of 17.8 and a new x of 17 +
	/// 0.8 × 0.02 = 17.016.
	/// </summary>
	private void TraceTheCamera()
	{
		if(m_state != State.Over)
		{
			Vector3 position = transform.position;
			// Eases x toward the camera offset by the frame time's fraction each frame.
			position.x = Mathf.Lerp(position.x, Camera.main.transform.position.x - distanceToCamera, Time.deltaTime);
			transform.position = position;
		}
	}

	/// <summary>
	/// Runs once because of the Over check. It zeroes speed and health, makes the collider a
	/// trigger so the body falls through the ground as it is thrown up-left, then notifies the
	/// manager and removes any cloud. SetSpeed ignores all later calls.
	/// </summary>
	private void Over()
	{
		if(m_state != State.Over)
		{
			Speed = 0;
			m_state = State.Over;
			health = 0;
			rigidbody2D.velocity = new Vector2(-2f, 6f);
			collider2D.isTrigger = true;
			rigidbody2D.gravityScale = 1f;
			SFGameManager.Manager().UpdateUItLife(health);
			SFGameManager.Manager().GameOver();
			m_Voice.YaMeiDie();
			if(m_cloud)
				Destroy(m_cloud);
			if(GetComponent<SFDriveCloud>())
				GetComponent<SFDriveCloud>().AutoDestroy();
		}
	}

	/// <summary>
	/// Restores full opacity in case Shine left it at 0.5, and turns back on the enemy–player
	/// collisions that UnderAttack disabled.
	/// </summary>
	private void Recover() //从攻击中恢复过来
	{
		if(m_state != State.Over)
		{
			isUnderAttack = false;
			// A capture is left to BreakFree.
			if(m_state != State.BeCapture)
				m_state = State.Normal;
			m_Face.Normal();
			Color c = sprite.color;
			c.a = 1f;
			sprite.color = c;
			Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"), LayerMask.NameToLayer("Player"), false);
		}
	}

	/// <summary>
	/// Ignored in Titan or while already captured. The cloud is destroyed only when an SFDriveCloud
	/// component is present, and BreakFree restores the speed.
	/// </summary>
	public void BeCapture(GameObject Caster)
	{
		if(m_state != State.Titan && m_state != State.BeCapture)
		{		
			Speed = 0;
			m_state = State.BeCapture;
			SFGameManager.Manager().ImUnderCapture(Caster);
			if(GetComponent<SFDriveCloud>())
			{
				GetComponent<SFDriveCloud>().AutoDestroy();
				if(m_cloud)
					Destroy(m_cloud);
			}
		}
	}

	/// <summary>
	/// Restores the default projectile and resets health and energy from the manager. DriveCloud
	/// and AirSpeedFly each make the hero invincible, and m_state ends as Revieve.
	/// </summary>
	public void Revive()
	{
		Armo = DefaultWeapon;
		NormalState();
		m_state = State.Revieve;
		health = SFGameManager.Manager().GetPlayerDefaultHealth();
		Energy = SFGameManager.Manager().GetPlayerDefaultEnergy();
		SFGameManager.Manager().UpdateUItLife(health);
		SFGameManager.Manager().UpdateUIEnergy(Energy);
		DriveCloud();
		AirSpeedFly();
	}

	/// <summary>
	/// Places the hero at the camera position offset by (−1.6, +1.28), stops vertical motion, and
	/// spawns a cloud only if none exists.
	/// </summary>
	public void DriveCloud()
	{
		MakeInvincible();
		Vector3 PosPlayer = transform.position;
		PosPlayer.x = Camera.main.transform.position.x - 1.6f;
		PosPlayer.y = Camera.main.transform.position.y + 1.28f;
		transform.position = PosPlayer;
		Vector2 Velocity = rigidbody2D.velocity;
		Velocity.y = 0;
		rigidbody2D.velocity = Velocity;
		anim.Play("Jump");
		if(!m_cloud)
		{
			m_cloud = SFEffectCreator.GetSingleTone().GetCloud(groundCheck.position, transform);
			if(m_theBeauty)
			{
				m_theBeauty.FollowMe();
			}
		}
	}

	/// <summary>
	/// Adds SFAirSpeedFly at most once and removes any SFDriveCloud, so the two modes replace each
	/// other.
	/// </summary>
	public void AirSpeedFly()
	{
		if(!gameObject.GetComponent<SFAirSpeedFly>())
		{
			gameObject.AddComponent<SFAirSpeedFly>();
			if(m_theBeauty)
			{
				m_theBeauty.FollowMe();
			}
		}
		if(gameObject.GetComponent<SFDriveCloud>())
		{
			gameObject.GetComponent<SFDriveCloud>().AutoDestroy();
		}
		anim.Play("Jump");
		MakeInvincible();
	}

	/// <summary>
	/// Does nothing while captured; otherwise restores collisions, gravity, animation speed, cruise
	/// speed and vulnerability.
	/// </summary>
	public void NormalState()
	{
		if(m_state != State.BeCapture)
		{
			collider2D.isTrigger = false;
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.gravityScale = 1f;
			anim.speed = 1f;
			m_state = State.Normal;
			NormalSpeed();
			if(m_cloud)
				Destroy(m_cloud);
			ReleaseInvincible();
			if(m_theBeauty)
				m_theBeauty.NormalState();
		}
	}

	public void MakeInvincible()
	{
		isInvincible = true;
	}

	private void ReleaseInvincible()
	{
		isInvincible = false;
	}

	/// <summary>
	/// The Attack animation state acts as the cooldown: no new shot fires while it plays. The
	/// projectile's speed is Speed + 12 so it outruns the hero, and its range grows with level.
	/// </summary>
	public void Attack()
	{
		if(m_state != State.BeCapture)
		{
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
			{
				anim.Play ("Attack");
				GameObject projectile = Instantiate(Armo, attackPos.position, Camera.main.transform.rotation) as GameObject;
				Armmo armmo = projectile.GetComponent<Armmo>();
				armmo.SetSpeed(Speed + 12);
				armmo.SetDistance(m_AttackRange);
				m_Voice.Attack();
			}
		}
	}

	public void SetExtraATK(int e)
	{
		ExtATK += e;
		SFPopNumManager.GetManager().PopAddATKNum(e, transform.position);
	}

	public virtual void HitTheTarget(GameObject target, Vector3 pos)
	{
		//override this func to do something before the real damage affix to the target
		return;
	}

	/// <summary>
	/// Damage is ATK + ExtATK + m_WeaponATK, plus 20 in Titan; for example, 12 + 5 + 3 = 20, or 40
	/// as Titan. HitTheTarget runs after the sum, so an override can change it through SetDamage
	/// before it is sent.
	/// </summary>
	public void HitTheTargetEffect(GameObject target, Vector3 pos)
	{
		if(m_Weapon)
			m_Weapon.AttackEffect(target, gameObject);
		m_damage = ATK + ExtATK + m_WeaponATK;
		if(m_state == State.Titan)
			m_damage += 20;
		HitTheTarget(target, pos);
		if(m_damage >= 2000)
		{
			SoundPlayer.GetSoundPlayer().PlayHolyShit();
			SFPopNumManager.GetManager().GetPunchTip(target.transform.position);
		}
		target.SendMessage("UnderAttack", m_damage);
		ExtATK = 0;
	}

	public void SetDamage(int d)
	{
		m_damage = d;
	}
	public int GetDamage()
	{
		return m_damage + ExtATK + m_WeaponATK;
	}
	public void SetLevelSpeed(float s)
	{
		levelSpeed = s;
	}
	public void NormalSpeed()
	{
		if(m_state != State.Over)
		{
			SetSpeed(levelSpeed);
		}
	}
	/// <summary>
	/// Hits are ignored while invincible or inside the 2-second hit window. Even when
	/// isAttackEffect blocks the damage, the hit still reverts the projectile to the default and
	/// starts the blink.
	/// </summary>
	public void UnderAttack(int damage)
	{
		if(!isInvincible && !isUnderAttack)
		{
			Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"), LayerMask.NameToLayer("Player"), true);
			Armo = DefaultWeapon;
			beAttackStartTime = Time.time;
			isUnderAttack = true;
			if(isAttackEffect())
			{
				Cry();
				if (m_Armor) {
					m_Armor.ArmorEffect (null, gameObject);
				}
				SetHealth(-damage);
				SFGameManager.Manager().UpdateUItLife(health);
				SFEffectCreator.GetSingleTone().GetHitEffect(transform.position);
				m_Voice.BeDa();
			}
			if(health <= 0)
			{
				Over();
			}

		}

	}

	public virtual bool isAttackEffect()
	{
		//override this func to check attack is sucessful or not
		//return false to block other damages;
		return true;
	}

	/// <summary>
	/// Example: 95 + 10 clamps to 100 and triggers Happy; 5 − 10 clamps to 0.
	/// </summary>
	public void SetEnergy(int amount)
	{
		if(amount > 0)
		{
			SFPopNumManager.GetManager().PopMP(transform.position);
		}
		Energy += amount;
		if(Energy > 100)
		{
			Happy();
			Energy = 100;
		}
		else if(Energy < 0)
		{
			Energy = 0;
		}
		
		SFGameManager.Manager().UpdateUIEnergy(Energy);
	}

	/// <summary>
	/// An amount that would take health above maxHealth is skipped entirely rather than clamped:
	/// health 2, max 3, +2 leaves health at 2, yet the healing popup still shows.
	/// </summary>
	public void SetHealth(int amount)
	{
		if(health+amount <= maxHealth)
			health += amount;
		if(amount > 0)
		{
			SFPopNumManager.GetManager().PopHealing(transform.position);
			Happy();
		}

		SFGameManager.Manager().UpdateUItLife(health);
	}

	/// <summary>
	/// Toggles alpha between 0.5 and 1 at most every 0.1 s, about five full blinks per second.
	/// </summary>
	private void Shine()
	{
		if(Time.time - lastShineTime > 0.1f)
		{
			Color color = sprite.color;
			if(!changeColor)
			{
				color.a = 0.5f;
				changeColor = true;
			}
			else
			{
				color.a = 1.0f;
				changeColor = false;
			}
			sprite.color = color;
			lastShineTime = Time.time;
		}
	}
	public float GetSpeed()
	{
		return Speed;
	}
	/// <summary>
	/// Ignored once the hero is Over, so nothing can restart movement after death.
	/// </summary>
	public void SetSpeed (float s)
	{
		if(m_state != State.Over)
		{
			Speed = s;
			SFGameManager.Manager().UpdateSpeed(Speed);
		}
	}

	public int GetLife()
	{
		return health;
	}

	public int GetEnergy()
	{
		return Energy;
	}

	/// <summary>
	/// Clears the capture and restores cruise speed and gravity; NormalSpeed checks only Over, so
	/// calling it while still captured works.
	/// </summary>
	public void BreakFree()
	{
		NormalSpeed();
		m_state = State.Normal;
		rigidbody2D.gravityScale = 1f;
	}

	/// <summary>
	/// Loads the prefab from Resources/Prefabs/Armmo and keeps it as DefaultWeapon, which hits and
	/// Revive revert to.
	/// </summary>
	private void LoadArmo(string name)
	{
		Armo = Resources.Load("Prefabs/Armmo/" + name) as GameObject;
		DefaultWeapon = Armo;
	}

	public Vector3 GetGroundCheck()
	{
		return groundCheck.position;
	}

	public void BeControl()
	{
		if(isRampageing || m_state == State.Titan)
			return;
		m_Face.Paint();	
	}

	public void ReleaseBeControl()
	{
		m_Face.Normal();
		if(!isRampageing)
			NormalSpeed();
	}

	/// <summary>
	/// Invincibility or an active air dash prevents capture.
	/// </summary>
	public bool CanBeCapture()
	{
		if(isInvincible || m_ActionState == ActionState.AirSpeed)
			return false;
		return true;
	}

	/// <summary>
	/// Rampage and Titan are immune to slowdowns.
	/// </summary>
	public void SlowDown(float s)
	{
		if(isRampageing || m_state == State.Titan)
			return;
		SetSpeed(s);
		Scare();
	}
		
	public void Slice(float s)
	{
		if(m_state != State.Over)
		{
			if(isRampageing || m_state == State.Titan)
				return;
		SetSpeed(s);
		Scare();
		}
	}

	public void Angry()
	{
		m_Face.Angry();
		if(m_theBeauty)
			m_theBeauty.Angry();
	}

	public virtual void TimeOver()
	{
		//override this func to do something when timeline is over
	}

	public void Cry()
	{
		m_Face.Cry();
		if(m_theBeauty)
			m_theBeauty.Cry();
	}

	public void Scare()
	{
		m_Voice.WoLegeCha();
		m_Face.Terrified();
		if(m_theBeauty)
			m_theBeauty.Scare();
	}
	
	/// <summary>
	/// Voice and face react only outside the hit window; the follower always reacts.
	/// </summary>
	public void Happy()
	{
		if(!isUnderAttack)
		{
			m_Voice.AHa();
			m_Face.Complacent();
		}
		if(m_theBeauty)
			m_theBeauty.Happy();
	}

	/// <summary>
	/// The weapon's ATK is stored separately and added on each hit, so a new weapon replaces the
	/// old bonus.
	/// </summary>
	public void ImTheWeapon(GameObject g)
	{
		m_Weapon = g.GetComponent<SFWeaponBase>();
		m_WeaponATK = m_Weapon.m_ATK;
	}

	/// <summary>
	/// Adds permanently to base ATK, unlike ImTheWeapon's replaceable bonus.
	/// </summary>
	public void SetWeaponATK(int a)
	{
		ATK+=a;
	}

	public void ImTheArmor(GameObject g)
	{
		m_Armor = g.GetComponent<SFArmorBase>();
	}

	public int GetHealth()
	{
		return health;
	}

	public int GetMaxHealth()
	{
		return maxHealth;
	}

	public void ChangeWeapon(GameObject g)
	{
		Armo = g;
	}

	/// <summary>
	/// Replaces any current cloud and parents the new one at groundCheck + offset, so it moves with
	/// the hero.
	/// </summary>
	public void ImTheTransportation(GameObject g, Vector3 offset)
	{
		if(m_cloud)
			Destroy(m_cloud);
		m_cloud = g;
		m_cloud.transform.position = groundCheck.position + offset;
		m_cloud.transform.parent = transform;
	}

	/// <summary>
	/// Builds on the current values, so each call applies the level again. For example, level 3
	/// from defaults gives fly 2.3 s, range 2.6, ATK 12, rampage 6.5 s and a 15% shorter
	/// SkillRecoverTime.
	/// </summary>
	public void SetHeroDataByLevel(int level)
	{
		m_FlyTime = 2f + 0.1f * level;	
		m_AttackRange = m_AttackRange + 0.2f * level;
		ATK = ATK + 1 * level;
		RampageTime = RampageTime + RampageTime*level*0.1f;
		SkillRecoverTime = SkillRecoverTime - SkillRecoverTime*0.05f*level;
		m_Level = level;
	}

	void OnCollisionStay2D(Collision2D other)
	{
		// Landing logic driven by physics contact. The contact it finds lets Update start a jump,
		// so jumps only start while touching the ground.
		if(other.gameObject.layer == groundlayer)
		{
			onGround = true;
			// The 0.1 tolerance still counts the hero as landed when resting with tiny upward
			// jitter, but not while rising from a jump.
			if(rigidbody2D.velocity.y <= 0.1f)
			{
				hadJump = false;
				hadDoubleJump = false;
				hadTrebleJump = false;
				hadStartFly = false;
				if(m_ActionState == ActionState.AirSpeed)
					ReleaseAirSpeed();
				// Run does not interrupt the Attack or Rampage animations, and canFly is re-armed
				// only when Run plays.
				if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
				{
					if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Rampage"))
					{
						anim.Play("Run");
						canFly = true;
						if(m_theBeauty)
							m_theBeauty.Run();
					}
				}
			}
		}
	}

	public void ImTheOneYouHadSave(GameObject g)
	{
		m_theBeauty = g.GetComponent<SFDCFollow>();
	}
}
