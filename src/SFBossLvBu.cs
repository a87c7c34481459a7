/*
 * Runs a boss whose specials are a jumping chase, a timed volley of thrown weapons in growing
 * patterns, and a rampage. MissAttackBehaviour picks skillType from the boss's side of the camera
 * and the miss count, and SpecialFronAttack dispatches to it. SkillTwo counts shots through
 * SpawnArmo until it gives control back.
 */
using UnityEngine;

public class SFBossLvBu : SFBoss 
{
	private int [] armmo_Arrange = new int[3]{101,110,10};
	private int skillType;
	private Vector3 offset = new Vector3(1.28f,0.6f,0.0f);
	private Vector3 armoDir = new Vector3(-1,1,0);
	private Vector3 armSpawnPos;
	public GameObject m_Rampage;
	private float preAttackTime;
	private int[] digits = new int[3];
	private int attakTimes;


	public override void LoadSpecial ()
	{
		m_Voice.m_Specail = Resources.Load ("Sound/Voice/XiBa") as AudioClip;
	}



	public override void MissAttackBehaviour (int missTimes)
	{
		// Behind the camera one miss starts the volley. Ahead of it, two or three misses start the
		// jumping chase and four or more the rampage.
		if(transform.position.x<mainCamera.position.x)
		{
			if(missTimes>=1)
			{
				wanted_state = State.SpecialFronAttack;
				skillType = 2;
			}
			else
			{
				wanted_state = State.BehindAttack;
			}
		}
		else
		{
			if(missTimes>=2)
			{
				wanted_state = State.SpecialFronAttack;
				skillType = 1;
			}
			else
			{
				wanted_state = State.FrontAttack;
			}
			if(missTimes>3)
			{
				wanted_state = State.SpecialFronAttack;
				skillType = 3;
			}
		}
	}


	//发起攻击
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
		if((transform.position.x-Player.position.x)<2.56f)
		{
			Jump();
		}
		FrontAttack();
	}

	void SkillTwo()
	{
		//目标位置
		Vector3 targetPos = mainCamera.position;
		targetPos.x +=5;
		targetPos.z = transform.position.z;
		targetPos.y = transform.position.y;

		if(transform.localScale.x<0)
		{
			Vector3 scale = transform.localScale;
			scale.x = 1;
			transform.localScale = scale;
		}
		
		//移动到攻击距离
		if(transform.position.x<Camera.main.transform.position.x)
		{
			// Runs right at 12 units per second until past the camera, then eases toward 5 units
			// ahead of it at its own height.
			transform.Translate(Vector3.right*Time.deltaTime*12.0f,Space.World);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position,targetPos,Time.deltaTime*5);
			m_Face.Normal();
			//发射三次
			if(Time.time-preAttackTime>1.25f)
			{
				// Every 1.25 seconds: shots 0..2 fire singly, then paired volleys, then three-shot
				// patterns; attakTimes goes up per shot, so the bands are crossed mid-volley.
				// After more than 15 shots the boss returns to behind-attack, the count starting
				// over for the next volley.
				if (attakTimes < 3)
				{
					SpawnArmo (transform.position);
				}
				else if(attakTimes>=3&&attakTimes <=10)
				{
					for (int i = 0; i < 2; i++)
					{
						SpawnArmo(transform.position+offset*i);
					}
				}
				else if(attakTimes>10&&attakTimes<=15)
				{
					//3个里随机发射
					int pattern = Random.Range(0,armmo_Arrange.Length);
					// Each pattern is a three-digit mask read left to right: 101 fires at heights
					// 1.5, 0 and 1.5, at x offsets 0, 3.56 and 7.12.
					int[] values = SplitDigits(armmo_Arrange[pattern]);
					for(int i=0;i<values.Length;i++)
					{
						Vector3 pos = new Vector3(3.56f*i,1.5f*values[i],0);
						SpawnArmo(transform.position+pos);
					}
				}
				else
				{
					m_state = State.BehindAttack;
					attakTimes = 0;
				}
			}
		}
	}
	//发射武器
	void SpawnArmo(Vector3 pos)
	{
		GetComponent<Animator>().Play("RemoteAttack");
		// preAttackTime is set per shot, so the 1.25-second gap counts from the last shot of a
		// volley.
		preAttackTime = Time.time;
		GameObject shot = Instantiate(Armo,pos,Quaternion.identity) as GameObject;
		shot.transform.localScale = armoDir;
		attakTimes++;
	}

	//拆分个位十位和百位并存放到数组
	int[] SplitDigits (int num)
	{
		// Writes into the shared digits array, so the next call overwrites the result; 110 gives
		// 1, 1, 0 and 10 gives 0, 1, 0.
		digits[0] = num/100;
		digits[1] = (num-digits[0]*100)/10;
		
		digits[2] = num-digits[0]*100 - digits[1]*10;
		return digits;
	}


	//全范围攻击
	void SkillThree()
	{
		Rampage ();
		Jump ();
		FrontAttack ();
		HitTheTarget ();
	}	
	public override void RampageBehaviour ()
	{
		// The effect follows the boss and is removed after RampageTime, the same span given to the
		// added SFRampageTimer.
		GameObject Clone = Instantiate(m_Rampage,transform.position,transform.rotation) as GameObject;
		Clone.transform.parent = transform;
		Destroy(Clone,RampageTime);
		gameObject.AddComponent<SFRampageTimer>();
		gameObject.GetComponent<SFRampageTimer>().effectTime = RampageTime;
	}

}
