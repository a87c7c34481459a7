/*
 * Runs the slicing phase against a boss. Start creates a line trail and a 3x3 trigger box parented
 * to the boss. Each frame, touch input, and mouse input in the editor, counts a slash when a
 * pointer that was inside the box leaves it, and every slash hits the boss at once. Outside
 * training, once SFBoss.playerShowTimeHourGlass seconds pass, a final blow of 15 per slash lands
 * and the component and its objects are removed. SetBoss must be called before Start, as the game
 * manager does right after adding it.
 */
using UnityEngine;

public class SFKickBoss : SFTouchSystem
{
	float time;
	Vector3 colliderSize =new Vector3(3,3,0);
	Vector3 offset =new Vector3(0.5f,0.5f,0);
	Vector3 startSlicePos;
	bool startSlice;
	GameObject LineTrail;
	GameObject HitChecker;
	GameObject m_SlashTip;
	static SFKickBoss m_Kick;
	int slashCount;
	/// <summary>
	/// While this is set the time limit is skipped; AutoDestroy clears it.
	/// </summary>
	public static bool isTraining;
	float tipTime; 
	GameObject boss;
    int touchID;
	void Start()
	{
		time = Time.time;
		LineTrail = Instantiate(Resources.Load("Effect/LineTrail") as GameObject) as GameObject;
		HitChecker = new GameObject("HitChecker");
		HitChecker.AddComponent<BoxCollider2D>();
		HitChecker.GetComponent<BoxCollider2D>().size = colliderSize;
		HitChecker.GetComponent<BoxCollider2D>().isTrigger = true;
		HitChecker.transform.position = boss.transform.position;
		HitChecker.transform.parent = boss.transform;
		m_Kick = GetComponent<SFKickBoss>();
		m_SlashTip = SFTipeManager.GetManager().GetSlashTip();
	}

	public static SFKickBoss GetSingle()
	{
		return m_Kick;
	}

	void Update()
	{
		if (!isTraining)
		{
			if (Time.time - time > SFBoss.playerShowTimeHourGlass )
			{
				if (boss)
				{
					// Five slashes give a final blow of 75.
					SFGameManager.Manager().AttackBoss(slashCount*15);
					SFPopNumManager.GetManager().GetBoomTip( boss.transform.position );
				}
				Destroy(LineTrail);
				Destroy(HitChecker);
				Destroy(this);
				Destroy(m_SlashTip);

			}
		}

		TouchSlice();
		MouseSlice();
	}

	public void SetBoss( GameObject g)
	{
		boss = g;
	}

	void MouseSlice()
	{
		// Mouse slicing runs only in the editor, where the touch path runs as well.
		if (Application.platform == RuntimePlatform.OSXEditor  ||
			Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(HitChecker)
			{
				if (OnTouch(HitChecker.collider2D,Input.mousePosition))
				{
					if(!startSlice)
					{
					
						startSlice = true;
						
						
					}
				}
				else
				{
					if(startSlice)
					{
						// A mouse slash hits for 25 and a touch slash for 30.
						SFGameManager.Manager().AttackBoss(25);
						SFGameManager.Manager().PlayerAttackAnim();
						SFEffectCreator.GetSingleTone().GetSlashEffect(boss.transform);
						slashCount ++;
						SFPopNumManager.GetManager().PopHitNum(slashCount);
						startSlice = false;
					}
				}
				Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				mousePos.z = -1;
				LineTrail.transform.position = mousePos;
			}
		}
	}

	void TouchSlice()
	{
		if (HitChecker && Input.touchCount > 0)
		{
			for (int i = 0;i < Input.touchCount ;i++ )
			{
				// Only moving touches count, so a touch resting in the box neither starts nor ends
				// a slice.
				if(Input.GetTouch(i).phase == TouchPhase.Moved )
				{
			    	if (OnTouch(HitChecker.collider2D,Input.GetTouch(i).position))
			    	{
			    		if(!startSlice)
			    		{
			    			startSlice = true;
                            touchID = i;
			    		}
			    	}
			    	else
			    	{
			    		if(startSlice)
			    		{
			    			SFGameManager.Manager().AttackBoss(30);
			    			SFGameManager.Manager().PlayerAttackAnim();
			    			SFEffectCreator.GetSingleTone().GetSlashEffect(boss.transform);
			    			slashCount ++;
			    			SFPopNumManager.GetManager().PopHitNum(slashCount);
			    			startSlice = false;
			    		}
			    	}

                    // Only the touch whose index started the slice moves the trail.
                    if (i == touchID)
                    {
                        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                        mousePos.z = -1;
                        LineTrail.transform.position = mousePos;
                    }
				}
			}
		}
	}

	public void AutoDestroy()
	{
		isTraining = false;
		Destroy(m_SlashTip);
		Destroy(LineTrail);
		Destroy(HitChecker);
		Destroy(this);
	}
}
