/*
 * Runs a boss with three modes: hovering over the camera while laying lava, chasing the player
 * while summoning bears, and a death mode that fires homing missiles. MissAttackBehaviour picks
 * the first two by the boss's side of the camera. Transformation forces the third once health is
 * below 1000. UnderAttackBehaviour counts hits, drops the boss from lava mode into player show
 * time, and clears missiles on death.
 */
using UnityEngine;

public class SFBossMummy : SFBoss
{

	int skillType;
	public GameObject m_Effect;
	public GameObject m_Pharaoh;
	public GameObject m_Missile;				//追踪武器
	float angle = 0.0f;
	Vector3 offset = new Vector3(5.0f,2.0f,0);
	
	Vector3 flyOffSet = new Vector3 (4, 1, 0);	//飞入死亡模式的偏移值

	float callTheBearTime = 0;					//召唤死亡之熊的时间
	
	GameObject[] Roads = new GameObject[5];		//召唤岩浆的集合
	float callRoadTime = -5;					//召唤岩浆的时间
	float FireBallTime;							//召唤追踪炸弹的时间点
	Vector3[] FireBallPosList = new Vector3[4];	//追踪武器的位置集合
	GameObject[] FireBalls = new GameObject[4];	//追踪炸弹的集合
	int beAttackTimes = 0;


	public override void LoadSpecial ()
	{
		m_Voice.m_Specail = Resources.Load ("Sound/Voice/XiBa") as AudioClip;
	}
	
	
	
	public override void MissAttackBehaviour (int missTimes)
	{
		//先判断模式
		if (transform.position.x < mainCamera.position.x)
		{
			//后置致命一击
			if (missTimes >= 1)
			{
				wanted_state = State.SpecialFronAttack;
				skillType = 1;
			}
			else
			{
				wanted_state = State.BehindAttack;
			}
		}
		else
		{
			//前置模式致命一击
			if (missTimes >= 1)
			{
				wanted_state = State.SpecialFronAttack;
				skillType = 2;
				beAttackTimes = 0;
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
		switch(skillType)
		{
			case 1:
			CallRockMode();					//变形为岩浆模式
			break;
			
			case 2:
			CallTheBearMode();						//召唤死亡追击4只熊
			break;
			
			case 3:
			DeathMode();					//变形为死亡模式
			break;
		}
	}
	
	//召唤岩浆模式
	void CallRockMode()
	{
		// Physics is switched off once on entry, and UnderAttackBehaviour turns it back on.
		if(rigidbody2D.gravityScale>0)
		{
			rigidbody2D.gravityScale = 0;
			rigidbody2D.isKinematic = true;
			anim.Play("CallRockMode");
		}



		Vector3 pos = Camera.main.transform.position+offset;
		// angle grows 15 radians per second and drives a cosine bob of half a unit around the
		// hover point.
		angle+=Time.deltaTime*15;
		float bob = Mathf.Cos(angle);
		bob*=0.5f;
		pos.y = Mathf.Lerp(pos.y,(offset.y+bob),Time.deltaTime*2);
		pos.z = 0;
		transform.position = Vector3.Lerp(transform.position,pos,Time.deltaTime*5);

		//当其达到指定高度时召唤岩浆地面
		if(transform.position.y>1.8f)
		{
			// callRoadTime starts at -5, so the first lava row comes as soon as the boss rises
			// above 1.8. Later rows come 4 seconds apart, and each resets offset.x to 5.
			if(Time.time-callRoadTime>4.0f)
			{
				CallTheRock();
				offset.x = 5.0f;
			}

			Vector3 velocity = rigidbody2D.velocity;
			velocity.y = 0.0f;
			rigidbody2D.velocity = velocity;
		}
	}

	//召唤死亡之熊
	void CallTheBearMode()
	{
		if(Time.time-callTheBearTime>3.0f)
		{
			m_Voice.Special();
			anim.Play("CallBear");
			callTheBearTime = Time.time;
			Instantiate(m_Effect,transform.position+Vector3.left*0.5f,transform.rotation);
		}

		//目标位置
		Vector3 targetPos = Player.position;
		targetPos.x +=5;
		targetPos.y = transform.position.y;
		float speed = 0;


		//再次锁定目标位置
		if(transform.position.x-Player.position.x>2.0f)
		{
			// More than 2 units ahead, the boss drifts at level speed less 0.5. Closer than that,
			// speed stays 0 and it eases to 2 units ahead of the player.
			speed = SFGameManager.Manager().GetLevelSpeed()-0.5f;
		}
		else
		{
			Vector3 KillTarget = Player.position;
			KillTarget.x += 2;
			KillTarget.y = transform.position.y;
			transform.position = Vector3.Lerp(transform.position,KillTarget,Time.deltaTime*5);
		}
		transform.Translate(Vector3.right*Time.deltaTime*speed,Space.World);

		// More than 25 hits in this mode switch the boss to lava mode.
		if(beAttackTimes>25)
		{
			beAttackTimes = 0;
			m_state = State.SpecialFronAttack;
			skillType = 1;
		}
	}
	
	//死亡模式
	void DeathMode()
	{
		if(rigidbody2D.gravityScale>0)
		{
			rigidbody2D.gravityScale = 0;
			rigidbody2D.isKinematic = true;
			anim.Play("CallDeathMode");
		}
		
		
		
		Vector3 pos = Camera.main.transform.position+flyOffSet;
		angle+=Time.deltaTime*15;
		float bob = Mathf.Cos(angle);
		bob*=1f;
		pos.y = Mathf.Lerp(pos.y,(flyOffSet.y+bob),Time.deltaTime*2);
		pos.z = 0;
		transform.position = Vector3.Lerp(transform.position,pos,Time.deltaTime*5);


		//发射追踪炸弹
		if((Time.time-FireBallTime)>3.0f)
		{
			CallFireBall();
		}
	}
	
	//召唤岩浆
	void CallTheRock()
	{
		if(transform.localScale.x>0)
		{
			Vector3 scale = transform.localScale;
			scale.x = -1;
			transform.localScale = scale;
		}
		Vector3 RoadPos = transform.position;
		// Five pieces are laid 0.9 apart at height 0.8, starting 5 right of the boss: a boss at x
		// 10 gives 15, 15.9, 16.8, 17.7 and 18.6.
		RoadPos.x +=5;
		RoadPos.y = 0.8f;
		for(int i=0;i<Roads.Length;i++)
		{
			Roads[i] = Instantiate(m_Pharaoh,RoadPos+Vector3.right*0.9f*i,Quaternion.identity) as GameObject;
		}
		callRoadTime = Time.time;
		anim.Play("CallRock");
	}
	
	//召唤追踪炸弹
	void CallFireBall()
	{
		Vector3 p = transform.position;
		FireBallPosList[0] = new Vector3(p.x+1,p.y+0.5f,0);
		FireBallPosList[1] = new Vector3(p.x-1,p.y,0);
		FireBallPosList[2] = new Vector3(p.x+0.5f,p.y,0);
		FireBallPosList[3] = new Vector3(p.x-0.2f,p.y+0.5f,0);
		// Each volley replaces the four stored missiles, so the loop on death destroys only the
		// latest four that still exist.
		for(int i = 0 ; i<FireBallPosList.Length;i++)
		{
			FireBalls[i] = Instantiate(m_Missile,FireBallPosList[i],transform.rotation) as GameObject;
			FireBalls[i].GetComponent<SFMissile>().Target = Player;
			FireBalls[i].transform.parent = transform;
		}
		FireBallTime = Time.time;
	}

	public override void UnderAttackBehaviour ()
	{
		//如果是在致命一击后则进入前置攻击模式
		if(m_state == State.SpecialFronAttack&&skillType<2)
		{
			// A hit in lava mode, or with skillType still 0, restores physics and starts player
			// show time.
			rigidbody2D.gravityScale = 1;
			rigidbody2D.isKinematic = false;
			m_state = State.PlayerShowTime;
			wanted_state = State.PlayerShowTime;
			time = Time.time;
			SFGameManager.Manager().PlayerShowTime();
			anim.Play("Run");
		}
		beAttackTimes++;
		//血量过低时切换为死亡模式
		if (health<1000)
		{
			// This runs after the show-time step, so below 1000 health every hit puts the boss
			// back into death mode.
			Transformation();
		}
		if(health<=0)
		{
			for(int i = 0; i<FireBalls.Length;i++)
			{
				if(FireBalls[i])
				{
					Destroy (FireBalls[i]);
				}
			}
		}
	}

	void Transformation()
	{
		m_state = State.SpecialFronAttack;
		skillType = 3;
	}

	public void CloseToYou ()
	{
		// Each call brings the hover point one unit nearer, down to 1: 5 becomes 4, 3, 2, 1, then
		// stays.
		if (offset.x-1>0)
		{
			offset.x--;
		}
	}
}
