/*
 * Acts as the central hub for a run. Awake stores the static instance, then spawns the character,
 * pat, transportation, weapon and armor from Resources paths built from saved player data, and
 * sets the starting speed. UI pieces, the boss, roads and helpers then register through the ImThe…
 * and ImA… methods, and other scripts reach them back through Manager(). Score, coins, distance,
 * diamonds and knocked-out boss ids build up here. SaveData hands them to SFPlayerDataManager
 * before a scene change, and SetAchievement restores them.
 */
using UnityEngine;
using System.Collections;
using System;

public class SFGameManager : MonoBehaviour 
{

	#region DATA
	int PlayerScore;
	int PlayerDefaultHealth = 3;
	int PlayerDefaultEnergy = 100;
	/// <summary>
	/// SaveData stores three times this value and SetAchievement divides by three, so 100 here is
	/// saved as 300.
	/// </summary>
	int m_Score;
	int m_Coin;
	int m_Dist;
	int m_Diamond;
	float playerStartSpeed = 7f;
	/// <summary>
	/// DifficultSpeed applies this speed, and NormalSpeed goes back to playerStartSpeed.
	/// </summary>
	float playerDifficultSpeed = 8.5f;
	/// <summary>
	/// Holds the last speed set by SetLevelSpeed, DifficultSpeed or NormalSpeed, and GetLevelSpeed
	/// returns it.
	/// </summary>
	float levelSpeed;
	float distanceToCamera = 2.2f;
	GameObject m_UILife;
	GameObject m_UIEnergy;
   	GameObject m_UIBossLife;
	GameObject m_Player;
	GameObject m_BreakFreeBar;
	bool isPlayerShowTime;
	SFCharactor m_Charactor;
	public  bool isTraining;//为直接测试方便
	/// <summary>
	/// Awake sets this and Manager() returns it, so callers that run before Awake get null.
	/// </summary>
	static SFGameManager m_Manager;
	/// <summary>
	/// Latches PlayerFail so "Over" reaches the player only once, and Revive clears it.
	/// </summary>
	bool playerFail;
	GameObject m_UIBoomButton;
	SFBoomButton m_boomButton;
	SFBossLifeBar m_BossLifeBar;
	GameObject boss;
	/// <summary>
	/// ActiveBossUI sets this and KO clears it. While it is set, AddDist adds neither distance nor
	/// score.
	/// </summary>
	bool stopGetScore;
	/// <summary>
	/// ImAFlyingRoad fills this list, and ActiveFlyingRoad re-enables the nearby roads after a
	/// revive.
	/// </summary>
	ArrayList m_RoadList = new ArrayList();
	GameObject Caster;
	/// <summary>
	/// Holds boss ids in KO order. SetAchievement and InsertKOBossID keep koNum equal to its
	/// length.
	/// </summary>
	int[] KoList;
	int koNum;
	GameObject StopPanel;
	/// <summary>
	/// Extra coin fraction in [0,1] that SaveData applies; a rate of 0.5 turns 40 coins into 60.
	/// </summary>
	float m_EXTCoinRate;
	/// <summary>
	/// When this is set, GameOver passes control to the helper instead of the revive menu.
	/// </summary>
	GameObject m_Helper;
	int m_FinalBossHealth = 50000;
	#endregion

	void Awake()
	{
		// The instance is stored before anything is spawned, because Instantiate runs the new
		// objects' Awake at once and they may already call Manager().
		m_Manager = gameObject.GetComponent<SFGameManager>();
		CallTheRollAndPat();
		CallTheTransportation();
		CallTheWeaponAndArmor();
		// CallTheRollAndPat must have run first, because it creates m_Player.
		m_Charactor = m_Player.GetComponent<SFCharactor>();
		m_Charactor.SetLevelSpeed(playerStartSpeed);
		levelSpeed = playerStartSpeed;
		// timeScale persists across scene loads, so it is reset here in case a pause left it at 0.
		Time.timeScale = 1;
		// Finds the "Life" child by name; ImTheUILife can replace it later.
		m_UILife = transform.FindChild("Life").gameObject;
	}

	void Start()
	{
		SoundPlayer.GetSoundPlayer().PlayMainBGSound();
		m_BreakFreeBar = Resources.Load("Prefabs/UI/BreakFreeBar") as GameObject;
		// The Run goes on from the last boss, whose prizes are still to pop up on Score.
		if (!GetComponent<SFRunScene>())
			SFSprizeManager.GetManager().Clean();
	}

	/// <summary>
	/// Puts spawn points 2.2 units left of the camera, at height 1 on z = 0; a camera at (5, 3,
	/// -10) gives (2.8, 1, 0).
	/// </summary>
	public Vector3 GetStartPos()
	{
		Vector3 pos = Camera.main.transform.position;
		pos.x -= distanceToCamera;
		pos.z = 0;
		pos.y = 1;
		return pos;
	}

	#region CALL MODEL
	/// <summary>
	/// The character prefab is required because Awake reads a component from it. The pat is
	/// optional and spawns one unit left of the start position.
	/// </summary>
	void CallTheRollAndPat()
	{
		
		string roleName = "Prefabs/Charactor/"+SFPlayerDataManager.DataManager().GetPlayerRoleName();
		m_Player = Instantiate(Resources.Load(roleName) as GameObject,GetStartPos(),Quaternion.identity) as GameObject;
		
		string patName = "Prefabs/Pat/"+SFPlayerDataManager.DataManager().GetPlayerPatName();
		GameObject pat = Resources.Load(patName) as GameObject;
		if (pat)
			Instantiate(pat,GetStartPos()+Vector3.left,Quaternion.identity);
	}

	/// <summary>
	/// These paths have no Prefabs prefix. Each item is skipped when its prefab is absent and
	/// otherwise spawns at the prefab's own position.
	/// </summary>
	void CallTheWeaponAndArmor()
	{
		string weaponName =  "Weapon/" + SFPlayerDataManager.DataManager().GetWeaponName();
		string armorName =   "Armour/" + SFPlayerDataManager.DataManager().GetArmorName();
		GameObject weapon =	 Resources.Load(weaponName) as GameObject;
		GameObject armor =   Resources.Load(armorName) as GameObject;
		if (weapon)
			Instantiate(weapon);
		if (armor)
			Instantiate(armor);
	}

	void CallTheTransportation()
	{
		string name = "Prefabs/Transportation/"+SFPlayerDataManager.DataManager().GetTransportationName();
		GameObject transportation = Resources.Load(name) as GameObject;
		if(transportation)
			Instantiate(transportation);
	}
	#endregion

	public static SFGameManager Manager()
	{
		return m_Manager;
	}

	public float GetPlayerStartSpeed()
	{
		return playerStartSpeed;
	}

	public void PlayerFail()
	{
		if(playerFail == false)
		{
			playerFail = true;
			GameObject.FindGameObjectWithTag("Player").SendMessage("Over");
		}
	}

	/// <summary>
	/// Looks the player up by tag when the cached reference is gone, for example after it was
	/// destroyed.
	/// </summary>
	public void UpdatePlayerEnergy(int energy)
	{
		if (!m_Player)
		{
			m_Player = GameObject.FindGameObjectWithTag("Player");
		}
		m_Player.SendMessage("SetEnergy",energy);
	}

	/// <summary>
	/// Each call adds one distance unit and 10 score unless a boss fight is running.
	/// </summary>
	public void AddDist()
	{
		if (!stopGetScore)
		{
			m_Dist++;
			m_Score += 10;
		}
	}

	/// <summary>
	/// Coins count into the score one for one.
	/// </summary>
	public void GetACoin(int coins)
	{
		m_Coin += coins;
		m_Score += coins;
	}

	public void RecoverEnergy(int e)
	{
		if (!m_Charactor)
		{//为了训练场景方便
			m_Charactor = m_Player.GetComponent<SFCharactor>();
		}
		m_Charactor.SetEnergy(e);
	}

	/// <summary>
	/// Pops the points on screen. Any gain of 100 or more also cheers the character, so KO's 1000
	/// always does.
	/// </summary>
	public void GetScore(int s)
	{
		m_Score += s;
		SFPopNumManager.GetManager().PopPoint(s);
		if (s >= 100)
		{
			m_Charactor.Happy();
		}
	}

	public void RecoverHealth( int h)
	{
		m_Charactor.SetHealth( h );
	}

	public int GetPlayerScore()
	{
		return m_Score;
	}

	/// <summary>
	/// The boom button gets the raw value and the bar gets it scaled by 0.01, so 80 energy becomes
	/// 0.8. ImTheBoomButton must have run first.
	/// </summary>
	public void UpdateUIEnergy( float e )
	{
		m_boomButton.UpdateEnergy(e);
		e *= 0.01f;
		if(m_UIEnergy )
			m_UIEnergy.SendMessage("UpdateEnergyBar",e);
	}

	public void ImTheUIEnergy( GameObject g)
	{
		m_UIEnergy = g;
	}

	public void ImTheBoomButton(GameObject g)
	{
		m_UIBoomButton = g;
		m_boomButton = m_UIBoomButton.GetComponent<SFBoomButton>();
	}

	/// <summary>
	/// Unlike IHaveLife, this first checks that the life UI exists.
	/// </summary>
	public void UpdateUItLife(int lives)
	{
		if (m_UILife)
			m_UILife.GetComponent<SFLife>().UpdateUILife(lives);
	}

	public void ImTheUILife(GameObject g)
	{
		m_UILife = g;
	}

	public void IHaveLife(int lives)
	{
		m_UILife.GetComponent<SFLife>().UpdateUILife(lives);
	}

	public void ImTheBossLifeBar( GameObject g )
	{
		m_UIBossLife = g;
		m_BossLifeBar = m_UIBossLife.GetComponent<SFBossLifeBar>();
	}

	public void UpdateBossLifeBar( float f )
	{
		m_BossLifeBar.UpdateBarSize(f);
	}

	public void ImTheBoss( GameObject g)
	{
		boss = g;
	}

	/// <summary>
	/// Shows the camera's "Boss" child with a fade, activates the boss life bar, switches the
	/// music, stops distance scoring and hides the distance bar. ImTheBossLifeBar must have run
	/// first.
	/// </summary>
	public void ActiveBossUI()
	{
		GameObject bossText = Camera.main.transform.FindChild("Boss").gameObject;
		bossText.SetActive(true);
		bossText.AddComponent<SFFadeOut>();
		m_BossLifeBar.Active();
		SoundPlayer.GetSoundPlayer().PlayBossBGSound();
		stopGetScore = true;
		SFDistBar.GetSingletone().Hide();
	}

	public GameObject GetBossObj()
	{
		return boss;
	}


	//player victory
	public void PlayerShowTime()
	{
		// The attached SFKickBoss works as the guard: while it is present, repeat calls do
		// nothing, and it removes itself when the slicing window ends.
		if (!GetComponent<SFKickBoss>())
		{
			GameObject showTimeText = Camera.main.transform.FindChild("ShowTime").gameObject;
			showTimeText.SetActive(true);
			showTimeText.AddComponent<SFFadeOut>();
			SoundPlayer.GetSoundPlayer().PlayShowTimeSound();
			gameObject.AddComponent<SFKickBoss>();
			gameObject.GetComponent<SFKickBoss>().SetBoss(boss);
			m_Charactor.Happy();
		}
	}

	public void AttackBoss( int damage )
	{
		boss.SendMessage("UnderAttack",damage);
	}

	/// <summary>
	/// Looks the player up by tag when the cached reference is missing.
	/// </summary>
	public void AttackThePlayer( int damage )
	{
		if (!m_Player)
		{
			m_Player = GameObject.FindGameObjectWithTag("Player");
		}
		m_Player.GetComponent<SFCharactor>().UnderAttack(damage);
	}

	/// <summary>
	/// Spawns the break-free bar one unit in front of the camera and tells it which object captured
	/// the player. Start must already have loaded the prefab.
	/// </summary>
	public void ImUnderCapture(GameObject g)
	{
		Caster = g;
		GameObject breakFree = Instantiate(m_BreakFreeBar,Camera.main.transform.position+Vector3.forward,transform.rotation) as GameObject;
		breakFree.GetComponent<SFBreakFree>().ImTheCaster(Caster) ;
	}
	
	public void EnergyMeeting()
	{
	}

	public GameObject GetPlayerObj()
	{
		if (!m_Player)
		{
			m_Player = GameObject.FindGameObjectWithTag("Player");
		}
		return m_Player;
	}

	public void Revive()
	{
		// A revive needs at least 20 diamonds; otherwise the buy-diamond panel is spawned at the
		// camera on the z = 0 plane and the revive menu is shown (a helper's revive had none up).
		if (MyTreasure.mDiamond >= 20)
		{
			playerFail = false;
			// Roads are re-enabled before the character revives.
			ActiveFlyingRoad();
			m_Player.GetComponent<SFCharactor>().Revive();
			MyInfo.SetMyTreasure("diamond",-19);

			//实际钻石量-19
			if (!SFPlayerDataManager.isTouristMode())
			{
				// Signed-in players send the new diamond count to the server in a coroutine;
				// tourist mode stores it locally.
				StartCoroutine(SFNetBase.GetManager().SubmitDiamonToServer(MyTreasure.mDiamond));
			}
			else
			{
				SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
			}

			System.GC.Collect();
		}
		else
		{
			Vector3 pos = Camera.main.transform.position;
			pos.z = 0;
			Instantiate(Resources.Load("Prefabs/UI/BuyDiamond") as GameObject,pos,Quaternion.identity);
			SFRevieManue.GetSingleTone().ShowUI();
		}
	}
	
	public void ReStart()
	{
		// Saving first lets the Score scene read this run's totals.
		SaveData();
		Application.LoadLevel("Score");
	}

	public void KoTheFinalBoss()
	{
		// The Run loads these back and its end saves them again: the coin bonus is given there, once.
		m_EXTCoinRate = 0;
		SaveData();
		// TransitScene reads NextScene to continue into the Run scene.
		SFTransiteScene.NextScene = "Run";
		Application.LoadLevel("TransitScene");
	}

	public void SaveData()
	{
		// The bonus multiplies m_Coin in place, so 40 coins at rate 0.5 become 60 and stay 60.
		m_Coin = (int)(m_Coin * (1+m_EXTCoinRate));
		SFPlayerDataManager.DataManager().SetPlayerScore(m_Score*3);
		SFPlayerDataManager.DataManager().SetPlayerCoin(m_Coin);
		SFPlayerDataManager.DataManager().SetBeatBossList(KoList);
		SFPlayerDataManager.DataManager().SetDist(m_Dist);
		SFPlayerDataManager.DataManager().SetDiamond(m_Diamond);

		Time.timeScale = 1;
	}

	/// <summary>
	/// Reverses SaveData. Integer division drops the remainder, so a stored 301 gives 100, and a
	/// null list gives koNum 0.
	/// </summary>
	public void SetAchievement(int score,int coin,int[]kolist,int dist,int diamond)
	{
		m_Score = score/3;
		m_Coin = coin;
		KoList = kolist;
		koNum = kolist != null ? kolist.Length : 0;
		m_Dist = dist;
		m_Diamond = diamond;
	}
	public void GameOver()
	{
		if(!m_Helper)
		{
			SFRevieManue.GetSingleTone().ShowUI();
			Time.timeScale = 1;
		}
		else
		{
			// DontRequireReceiver means a helper without a HelperAction method raises no error.
			m_Helper.SendMessage("HelperAction",SendMessageOptions.DontRequireReceiver);
		}
	}

	public int GetPlayerDefaultHealth()
	{
		return PlayerDefaultHealth;
	}

	public int GetPlayerDefaultEnergy()
	{
		return PlayerDefaultEnergy;
	}

	public void ImAFlyingRoad(GameObject g)
	{
		m_RoadList.Add(g);
	}

	/// <summary>
	/// Destroyed roads are skipped. A road is re-enabled when its x is less than 24 beyond the
	/// player's, so roads behind the player qualify too.
	/// </summary>
	public void ActiveFlyingRoad()
	{
		foreach(GameObject road in m_RoadList)
		{
			if(road)
			{
				float x = road.transform.position.x;
				if(x- m_Player.transform.position.x < 24)
					road.SetActive(true);
			}
		}
	}

	public void Rampage()
	{
		ShowDark();
		SFEffectCreator.GetSingleTone().GetFlashEffect(m_Player.transform.position,m_Player.transform);
	}

	/// <summary>
	/// Reactivates the camera's Dark child and attaches an SFFadeOut; HideDark only deactivates it.
	/// </summary>
	public void ShowDark()
	{
		GameObject dark = Camera.main.transform.FindChild("Dark").gameObject;
		dark.SetActive(true);
		dark.AddComponent<SFFadeOut>();
	}

	public void HideDark()
	{
		GameObject dark = Camera.main.transform.FindChild("Dark").gameObject;
		dark.SetActive(false);
	}

	public void DifficultSpeed()
	{
		m_Player.GetComponent<SFCharactor>().SetLevelSpeed(playerDifficultSpeed);
		levelSpeed = playerDifficultSpeed;
	}

	public void NormalSpeed()
	{
		m_Player.GetComponent<SFCharactor>().SetLevelSpeed(playerStartSpeed);
		levelSpeed = playerStartSpeed;
	}

	public void UpdateSpeed(float s)
	{
		Camera.main.GetComponent<SFCamera>().SetSpeed(s);
	}

	/// <summary>
	/// The fly speed comes from the horizontal gap, flown over 1 second: from x 2 to x 10 gives 8.
	/// The player is made invincible, and the SpaceTimeDark overlay is tied to the target point.
	/// </summary>
	public void SpaceTime(Vector3 from,Vector3 to)
	{
		SFEffectCreator.GetSingleTone().GetSFBoomEffect(to,m_Player.transform);
		float dist = Mathf.Abs(from.x-to.x)	;
		m_Charactor.FinishRampage();
		m_Player.GetComponent<SFCharactor>().AirSpeedFly();
		m_Player.GetComponent<SFAirSpeedFly>().SetFlySpeed(dist);
		m_Player.GetComponent<SFAirSpeedFly>().SetFlyTime(1f);
		m_Player.GetComponent<SFCharactor>().MakeInvincible();
		GameObject spaceTimeDark = Camera.main.transform.FindChild("SpaceTimeDark").gameObject;
		spaceTimeDark.SetActive(true);
		spaceTimeDark.AddComponent<SFSpaceTime>();
		spaceTimeDark.GetComponent<SFSpaceTime>().SetConectPoint(to);
	}

	public void HitTheTargt( GameObject target,Vector3 pos )
	{
		m_Charactor.HitTheTargetEffect(target,pos);
	}

	/// <summary>
	/// ImTheUIEnergy must have run first; SFFlyingStart relies on this.
	/// </summary>
	public Transform GetEnergyBar()
	{
		return m_UIEnergy.transform;
	}

	public void SetEnergy(int energy)
	{
		m_Charactor.SetEnergy(energy);
	}

	/// <summary>
	/// Unlike DifficultSpeed, this calls SetSpeed rather than SetLevelSpeed on the character.
	/// </summary>
	public void SetLevelSpeed(float s)
	{
		levelSpeed = s;
		m_Charactor.SetSpeed(levelSpeed);
	}

	public float GetLevelSpeed()
	{
		return levelSpeed;
	}
	
	public void BossAttackMiss()
	{
		boss.GetComponent<SFBoss>().Miss();
	}
	
	public void PlayerAttackAnim()
	{
		m_Charactor.anim.Play("Attack");
	}
	
	public void KO(int id)
	{
		ShowDark();
		m_Charactor.Happy();
		m_Charactor.m_Voice.Ko();
		SFSprizeManager.GetManager().KoABoss(id);
		SFEffectCreator.GetSingleTone().GetKOEffect();
		if (GetComponent<SFTestSceneMaker>())
		{
			SFTestSceneMaker.Maker().HadKOTheBoss();
		}
		SoundPlayer.GetSoundPlayer().PlayMainBGSound();
		SoundPlayer.GetSoundPlayer().PlayCheerVoice();
		GetScore(1000);
		InsertKOBossID(id);
		stopGetScore = false;
		// InsertKOBossID raises koNum before this reward, so the first KO gives 2 diamonds and the
		// third gives 6.
		m_Diamond += 2*koNum;
	}

	/// <summary>
	/// Grows the list by one, copying the old ids to the front and placing the new id last. With
	/// KoList null and koNum 0, the loop copies nothing.
	/// </summary>
	void InsertKOBossID(int id )
	{
		koNum ++ ;
		int[] oldList = KoList;
		KoList = new int[koNum];
		KoList[koNum-1] = id;
		for (int i = 0;i<KoList.Length-1;i++)
		{
			KoList[i] = oldList[i];
		}
	}

	public void ScareYou()
	{
		m_Charactor.Scare();
	}

	public void ImTheStopPanel( GameObject g )
	{
		StopPanel = g;
	}

	/// <summary>
	/// Freezes time-scaled updates and sets the controller's static flag; Resume undoes both.
	/// ImTheStopPanel must have run first.
	/// </summary>
	public void GameStop()
	{
		StopPanel.SetActive(true);
		Time.timeScale = 0;
		SFPlayerController.isGameStoping = true;
	}

	public void Resume()
	{
		Time.timeScale = 1;
		StopPanel.SetActive(false);
		SFPlayerController.isGameStoping = false;
	}

	public void SetEXTCoin(float rate)
	{
		// Values are clamped, so 1.5 becomes a 100% bonus and negatives become 0.
		rate = Mathf.Clamp(rate,0,1);
		m_EXTCoinRate = rate;
	}

	public void ImAHelper( GameObject helper)
	{
		m_Helper = helper;
	}


	#region SET AND GET
	public void SetFinalBossHealth( int h)
	{
		m_FinalBossHealth = h;
	}

	public int GetFinalBossHealth()
	{
		// A zero or negative stored health becomes 10 before it is returned.
		if (m_FinalBossHealth <= 0)
		{
			m_FinalBossHealth = 10;
		}
		return m_FinalBossHealth ;
	}


	public int GetKoBossNum()
	{
		return koNum;
	}

	#endregion
}
