/*
 * Runs an ice boss whose misses escalate to icicles, then snowballs, then a punching retreat that
 * cracks the ground. SpecialFronAttack calls the skill picked by MissAttackBehaviour each frame. A
 * skill ends by setting m_state, calling Miss or HitTheTarget, or moving to skillType 3.
 * SnowBallAttackSuccess and SnowBallAttackMiss are the public events that write snowBallState.
 */
using UnityEngine;

public class SFBossIce : SFBoss {

	private int skillType;
	private Vector3 punchPos = Vector3.zero;
	private Vector3 armSpawnPos;
	private Vector3 offset = new Vector3(5,0,0);
	private Vector3 icicleOffset = new Vector3(0,3,0);
	public GameObject m_Icicle;
	float preSpawnTime;
	int icicleTimes;				//召唤冰柱的次数
	public GameObject SnowBall;		//前置攻击的雪球技能

	bool scape = false;			//是否可以逃跑
	float speed;
	float punchTime;			//出拳时间
	int snowBallAttackTimes;	//雪球攻击次数
	int snowBallState;			//当前雪球的攻击状态
	Vector3 ShootPoint;			//发射冰柱的位置


	public override void MissAttackBehaviour (int missTimes)
	{
		// Two misses give skill 1, three or four skill 2, five or more skill 3.
		if(missTimes >= 2)
		{
			wanted_state = State.SpecialFronAttack;
			skillType = 1;
			//行动模式1,但这个情况再行动模式3之前
			if(missTimes>=3)
			{
				skillType=2;
			}
			if(missTimes>=5)
			{
				skillType=3;
			}
		}
		//追击模式
		else
		{
			if(transform.position.x<mainCamera.position.x)
			{
				wanted_state = State.BehindAttack;
			}
			else
			{
				wanted_state = State.FrontAttack;
			}
		}
	}
	
	public override void SpecialFronAttack ()
	{
		switch(skillType)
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
		if(transform.position.x>Camera.main.transform.position.x)
		{
			MoveToAttckPos();
			// The snap leaves the boss 5 units ahead of the camera, so this check passes and the
			// icicle timer runs every frame.
			if((transform.position.x - Camera.main.transform.position.x)>3.5)
			{
				CallTheIcicle();
			}
		}
		else
		{
			if(transform.localScale.x<0)
			{
				TurnRight();
			}
			transform.Translate(Vector3.right*Time.deltaTime*12.0f);
		}
		return;
	}

	//雪球冲击次数
	void SkillTwo()
	{
		if(transform.position.x>Camera.main.transform.position.x)
		{
			MoveToAttckPos();
			// snowBallState is 0 when idle, 3 while a snowball is out, 1 after a hit and 2 after a
			// miss. A miss or a second throw moves the boss on to punching.
			if(snowBallAttackTimes>=2)
			{
				snowBallAttackTimes = 0;
				skillType = 3;
			}
			if(snowBallState == 2)
			{
				skillType = 3;
				snowBallState = 0;
				return;
			}
			if((transform.position.x - Camera.main.transform.position.x)>3.5)
			{
				SnowBallAttack();
			}
			if(snowBallState == 1)
			{
				wanted_state = State.FrontAttack;
				m_state = State.FrontAttack;
				snowBallState = 0;
			}
		}
		else
		{
			if(transform.localScale.x<0)
			{
				TurnRight();
			}
			transform.Translate(Vector3.right*Time.deltaTime*12.0f);
		}
		return;
	}

	//出拳打怪物
	void SkillThree()
	{
		if(!scape)
		{
			if(transform.position.x - Player.position.x>3.0f)
			{
				speed = SFGameManager.Manager().GetLevelSpeed()-0.5f;
				if(Time.time-punchTime>1.0f)
				{
					if(transform.localScale.x<0)
					{
						TurnRight();
					}
				}
				//每隔一段距离打一拳
				if((transform.position.x-punchPos.x)>12.0f)
				{
					// Punch turns the boss left, and the 1-second check above turns it back.
					Punch(transform.position+Vector3.right);
				}
				transform.Translate(Vector3.right*speed*Time.deltaTime,Space.World);
			}
			else
			{
				// Within 3 units of the player it flees at level speed plus 0.5 until it is over 4
				// ahead, then hands control back.
				scape = true;
				if(transform.localScale.x<0)
				{
					TurnRight();
				}
			}
		}
		else
		{
			if(transform.position.x - Player.position.x<4.0f)
			{
				speed = SFGameManager.Manager().GetLevelSpeed()+0.5f;
				transform.Translate(Vector3.right*speed*Time.deltaTime,Space.World);
			}
			else
			{
				m_state = State.BehindAttack;
				HitTheTarget();
				scape = false;
			}
		}
	}
	//移动到攻击的位置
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

	//冰柱生成函数
	void CallTheIcicle()
	{
		//限定召唤次数
		if(icicleTimes<3)
		{
			//限定召唤的频率
			if(Time.time-preSpawnTime >=3.0f)
			{
				// Each icicle spawns 3 units above the boss, turned toward the player and parented
				// to the camera so it travels with the view.
				ShootPoint = transform.position+icicleOffset;
				GameObject ice = Instantiate(m_Icicle,ShootPoint,Quaternion.Euler(0,0,ConvertAngle())) as GameObject;
				ice.transform.parent = Camera.main.transform;
				preSpawnTime = Time.time;
				icicleTimes++;
				m_Voice.Attack();
				anim.Play("SnowBallAttack");
			}
		}
		else
		{
			//限定召唤的频率
			if(Time.time-preSpawnTime >=3.0f)
			{
				// After the third icicle, one more 3-second wait passes before the skill ends.
				wanted_state = State.FrontAttack;
				m_state = State.FrontAttack;
				icicleTimes = 0;
				Miss();
			}
		}
	}
	
	//雪球技能
	void SnowBallAttack()
	{
		if(snowBallState!=3)
		{
			anim.Play("SnowBallAttack");
			snowBallState=3;
			GameObject snowBall = Instantiate(SnowBall,attackPos.position,transform.rotation) as GameObject;
			snowBall.transform.parent = transform;
			snowBallAttackTimes++;
		}
	}

	//雪球技能成功事件
	public void SnowBallAttackSuccess()
	{
		snowBallState = 1;
	}

	//雪球技能失败事件
	public void SnowBallAttackMiss()
	{
		snowBallState = 2;
	}

	//出拳的函数
	void Punch(Vector3 pos)
	{
		TurnLeft();
		punchTime = Time.time;
		anim.Play("Attack");
		RaycastHit2D hit = Physics2D.Raycast(pos,-Vector2.up);
		if(hit.transform)
		{
			// A hit on another layer leaves punchPos as it was, so the 12-unit check stays true
			// and the next frame punches again.
			if(hit.transform.gameObject.layer == LayerMask.NameToLayer("Ground"))
			{
				if(!hit.transform.GetComponent<SFRoad>())
				{
					hit.transform.gameObject.AddComponent<SFTouchFallDownRoad>();
					GameObject Crack = Instantiate(SFLoader.GetLoader().GetCrack(),hit.transform.position+new Vector3(0.0f,1.25f,0.0f),Quaternion.identity) as GameObject;
					Crack.transform.parent = hit.transform;
				}
				punchPos = hit.transform.position;
			}
		}
		else
		{
			punchPos = pos;
		}
	}


	float ConvertAngle()
	{
		float dx = ShootPoint.x-Player.position.x;
		float dy = ShootPoint.y-Player.position.y;
		// Gives the direction from the player to the shoot point: a point 4 right and 3 above
		// yields about 36.9 degrees.
		float rad = Mathf.Atan2(dy,dx);
		float angle = rad*180.0f/Mathf.PI;
		return angle;
	}
}
