/*
 * Drives a boss that, after repeated misses, runs one of three per-frame skills from
 * SpecialFronAttack: a dash down at where the player will be, a bombing pass ahead of the camera,
 * and a lobbed-bomb retreat. Stage, CatchAttackState and ActionState keep each skill's progress
 * between frames. Each skill hands control back by writing m_state or calling Miss or
 * HitTheTarget, and the dash ends in OnCollisionEnter2D.
 */
using UnityEngine;

public class SFBossDZ : SFBoss
{
	public GameObject DarkWind;
	public GameObject Wind;
	int SkillType;
	int Stage = 1;
	Vector3 offset = new Vector3(5.0f,0,0);
	float prepareTime;
	int CatchAttackState = 0; 				//捕食攻击状态
	public GameObject[] BoomArray;			//炸弹数组
	Vector3 offSetPos = new Vector3(5.0f,2.0f,0);
	float spawnBoomX;						//已经爆炸的X位置
	int timesBoom = 0;						//当前阶段发射炸弹的次数
	int ActionState;						//基础模式,0是追踪阶段,1是远程攻击阶段
	public GameObject m_Bomb;				//炸弹对象	
	bool hadCallTine = false;	//是否有发生过大招
	float speed;
	bool running;
	float spawnTime;

	Vector3 attackPoint;		//发动拼接攻击的目标点
	bool isLightAttack;			//是否正在发动砸下的攻击
	GameObject darkWindClone;

	public override void LoadSpecial ()
	{
		health = SFGameManager.Manager().GetFinalBossHealth();
		// Both values are cast so the bar gets a fraction, e.g. 500 of 1000 gives 0.5.
		SFGameManager.Manager().UpdateBossLifeBar((float)health/(float)GetOriginalHealth());
	}
	public override void MissAttackBehaviour (int missTimes)
	{
		// Each later test overrides the one before: two misses give SkillOne, three SkillThree,
		// four or more SkillTwo.
		if(missTimes>1)
		{
			SkillType = 1;
			wanted_state = State.SpecialFronAttack;
			if(missTimes>2)
			{
				SkillType = 3;
			}
			if(missTimes>3)
			{
				SkillType = 2;
			}
		}
		else
		{
			if(transform.position.x<Camera.main.transform.position.x)
			{
				wanted_state = State.BehindAttack;
			}
			else
			{
				wanted_state = State.FrontAttack;
			}
		}
	}

	//发起攻击
	public override void SpecialFronAttack ()
	{
		switch(SkillType)
		{
			case 1:
			SkillOne();
			break;
			
			case 2:
			SkillTwo();
			break;

			case 3:
			SkillThree();
			break;
		}
	}
	
	void SkillOne()
	{
		switch(Stage)
		{
			//从远处跑到镜头左边
			case 1:
			//面朝右
			if(transform.localScale.x<0)
			{
				Vector3 scale = transform.localScale;
				scale.x = Mathf.Abs(scale.x);
				transform.localScale = scale;
			}
			transform.Translate(Vector3.right*Time.deltaTime*16.0f,Space.World);
			if(transform.position.x>Camera.main.transform.position.x)
			{
				Stage = 2;
				// prepareTime is taken here, so the 1.5-second charge in stage 2 also counts the
				// rise toward the camera offset.
				prepareTime = Time.time;
			}
			break;

			//转身面朝左边
			//设置魔王位置,不受重力影响
			case 2:
			if(transform.localScale.x>0)
			{
				Vector3 scale = transform.localScale;
				scale.x = -1.0f*Mathf.Abs(scale.x);
				transform.localScale = scale;
			}
			// Gravity is switched off once, and Jump plays only on that frame, so the boss can
			// float toward the camera offset.
			if(rigidbody2D.gravityScale>0.0f)
			{
				GetComponent<Animator>().Play("Jump");
				rigidbody2D.gravityScale = 0.0f;
			}
			//设置位置
			Vector3 Pos = Camera.main.transform.position + offSetPos;
			Pos.z = 0;
			transform.position = Vector3.Lerp(transform.position,Pos,Time.deltaTime*4);

			if(transform.position.y>=1.4f)
			{
				// Aiming starts at height 1.4. Each frame the target is the player led by the
				// level speed, and speed keeps the distance to it for LightingAttack.
				Vector3 lead = new Vector3(SFGameManager.Manager().GetLevelSpeed(),0.0f,0.0f);
				attackPoint = Player.position+lead;
				//开始放技能
				transform.rotation = Quaternion.Euler(0,0,-ConvertAngle());
				speed = Vector3.Distance(transform.position,attackPoint);
				//蓄力时间
				if(Time.time-prepareTime>1.5f)
				{
					Stage = 3;
				}
				if(!darkWindClone)
				{
					darkWindClone = Instantiate(DarkWind,transform.position,transform.rotation) as GameObject;
					darkWindClone.transform.parent = transform;
				}
				GetComponent<Animator>().Play("DarkWind");
			}
			break;
			
			//开始锁定目标魔王下线
			case 3:
			LightingAttack();
			break;

			default:
			break;
		}
	}	
	
	void SkillTwo()
	{
		switch(CatchAttackState)
		{
			//跑过去
			case 0:
			if((transform.position.x-Camera.main.transform.position.x)>5.0f)
			{
				CatchAttackState = 1;
			}
			else
			{
				transform.Translate(Vector3.right*Time.deltaTime*16.0f,Space.World);
				if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
				{
					anim.Play("Run");
				}
				if(transform.localScale.x<0)
				{
					TurnRight();
				}
			}
			break;	
			
			//锁定目标出现大大爆炸
			case 1:
			Vector3 Pos = Camera.main.transform.position+new Vector3(5.0f,0,0);
			Pos.z=0;
			Pos.y = transform.position.y;
			transform.position = Vector3.Lerp(transform.position,Pos,Time.deltaTime*5);
			// A bomb drops each time the boss has moved over 8 units past the last drop.
			// spawnBoomX starts at 0, so the first drop comes once x passes 8.
			if(transform.position.x-spawnBoomX>8.0f)
			{
				spawnBoomX = transform.position.x;
				Instantiate(BoomArray[Random.Range(0,BoomArray.Length)],transform.position,Quaternion.identity);
				timesBoom++;
			}
			// Over 10 means eleven drops, and the counters reset so the next pass starts with the
			// run-in.
			if(timesBoom>10)
			{
				m_state = State.BehindAttack;
				wanted_state = State.FrontAttack;
				HitTheTarget();
				timesBoom = 0;
				CatchAttackState = 0;
			}
			break;
		}
	}

	void LockTarget()
	{
		Vector2 vel = new Vector2(Player.position.x-transform.position.x,Player.position.y-transform.position.y);
		rigidbody2D.velocity = vel;
	}
	
	
	void SkillThree()
	{
		switch(ActionState)
		{
			//行动到指定位置
			case 0:
			if(transform.position.x<Camera.main.transform.position.x+6.0f)
			{
				if(transform.localScale.x<0)
				{
					TurnRight();
				}
				transform.Translate(Vector3.right*Time.deltaTime*12.0f);
			}
			else
			{
				if(transform.localScale.x<0)
				{
					TurnRight();
				}
				ActionState = 1;
			}
			break;
			
			//发射炸弹
			case 1:
			BombAttack();
			break;
		}
	}
	
	void BombAttack()
	{
		// Bombs are lobbed only while the boss is over 2 units ahead of the player, one per 1.25
		// seconds. Each starts 1 unit behind it at height 0 and is removed after 4 seconds.
		if(transform.position.x - Player.position.x>2.0f)
		{
			if(Time.time-spawnTime>1.25f)
			{
				Vector3 Pos = new Vector3(transform.position.x-1.0f,0,0);
				GameObject bomb = Instantiate(m_Bomb,Pos,Quaternion.identity) as GameObject;
				bomb.rigidbody2D.velocity = new Vector2(2.0f,5.0f);
				Destroy(bomb,4.0f);
				m_Face.Complacent();
				spawnTime = Time.time;
			}	
		}
		
		wanted_state = State.FrontAttack;
		// The boss keeps level speed minus 0.5, so the player gains on it; once within 1 unit,
		// running is set and the next frame falls back to behind-attack, the skill starting over
		// from its run-in step next time.
		if(!running)
		{
			if(transform.position.x - Player.position.x>1.0f)
			{
				speed = (SFGameManager.Manager().GetLevelSpeed() - 0.5f);
			}
			else
			{
				running = true;
			}
		}
		else
		{
			m_state = State.BehindAttack;
			Miss();
			ActionState = 0;
			running = false;
		}
		transform.Translate(Vector3.right*Time.deltaTime*speed);
	}

	void LightingAttack()
	{
		// speed is not refreshed in stage 3, so an aim distance of 6 moves the boss 72 units per
		// second along its rotated left axis.
		transform.Translate(Vector3.left*speed*12.0f*Time.deltaTime,Space.Self);
		isLightAttack = true;
	}

	float ConvertAngle()
	{
		float dx = transform.position.x-attackPoint.x;
		float dy = transform.position.y-Player.position.y;
		// Atan2 takes dx first, so the angle is measured from the vertical: a boss 2 right of and
		// 2 above the target gives 45 degrees, which SkillOne negates.
		float rad = Mathf.Atan2(dx,dy);
		float angle = rad*180.0f/Mathf.PI;
		return angle; 
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Only a collision during the dash counts, and Stage goes back to 1 so the next SkillOne
		// starts with the run-in.
		if(isLightAttack)
		{
			transform.rotation = Quaternion.identity;
			rigidbody2D.gravityScale = 1f;
			GetComponent<Animator>().Play("Run");
			isLightAttack = false;
			Miss ();
			Stage = 1;
			m_state = State.FrontAttack;
			Destroy(darkWindClone);
			Instantiate(Wind,transform.position,Quaternion.identity);
		}
	}

	void MoveToAttckPos()
	{
		if(transform.localScale.x>0)
		{
			TurnLeft();
		}
		Vector3 ps = Camera.main.transform.position+offset;
		ps.y = transform.position.y;
		ps.z = transform.position.z;
		transform.position = ps;
	}
}
