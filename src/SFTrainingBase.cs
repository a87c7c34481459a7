/*
 * Drives a scripted tutorial through stage values 0 to 4, with Update running one handler per
 * frame. Each early stage waits until a set enemy is within range of the player, then freezes
 * time, shows the Dark overlay and a PointOut marker on a button, and resumes only when that
 * button is tapped, performing the action and advancing the stage. Stage 3 scripts a boss pass
 * through its own state field, and stage 4 shows the Pass banner and then loads the menu through
 * TransitScene.
 */
using UnityEngine;

public class SFTrainingBase : SFTouchSystem {
	
	public GameObject PointOut;
	public GameObject Dark;
	public GameObject Pass;
	
	private GameObject Player;
	private Collider2D ButtonJump;
	private Collider2D ButtonAttack;
	private Collider2D ButtonBoom;
	private SFCharactor m_charactor;
	
	public static bool isGameStoping;    
	
    public GameObject SpearSoldier;
	public GameObject ShildSoldier;
	public GameObject SpearSoldierCapteam;
	public GameObject Boss;
	
	private static SFTrainingBase m_TrainingManager;
	
	private int stage;
	
	private GameObject pointOutClone;
	
	private bool attackTrainPass;
	private bool jumpTrainPass;
	
	private int state;
	
	private GameObject m_SlashTip;
	
	private GameObject PassTitle;
	private float passTitleTime;
	private float finishTime;
	private bool hadPass;
	void Start () {
		Player = SFGameManager.Manager().GetPlayerObj();
		
		ButtonJump = transform.FindChild("ButtonJump").collider2D;
		ButtonAttack = transform.FindChild("ButtonAttack").collider2D;
		ButtonBoom = transform.FindChild("ButtonBoom").collider2D;
		
		// Places the buttons at the view corners using half-width minus 1 and half-height minus 1:
		// with size 5 at 1920×1080, Jump goes to (7.9, -4), Attack to (-7.9, -4), and Boom above
		// Attack at y 1.
		float screenWidth = Camera.main.orthographicSize * Screen.width / Screen.height;
		float screenHeight = Camera.main.orthographicSize;
		screenWidth -= 1f;
		
		Vector3 Jump = ButtonJump.transform.position;
		Vector3 Attack = ButtonAttack.transform.position;
		Vector3 Boom = ButtonBoom.transform.position;
		
		screenHeight -= 1f;
		Attack.y = Jump.y = -screenHeight;
		Boom.y = 1f;
		
		Jump.x = screenWidth;
		Attack.x = -screenWidth;
		Boom.x = Attack.x;
		
		ButtonJump.transform.position = Jump;
		ButtonAttack.transform.position = Attack;
		ButtonBoom.transform.position = Boom;
		
		m_charactor = Player.GetComponent<SFCharactor>();
		
		m_TrainingManager = this.GetComponent<SFTrainingBase>();
	}
	
	public static SFTrainingBase GetManager(){
		return m_TrainingManager;
	}
	
	void Update () {
		
		switch(stage){
		case 0:
			AttackTrain();
			break;
		case 1:
			JumpTrain();
			break;
		case 2 :
			RampageTrain();
			break;
		case 3:
			BossTrain();
			break;
		case 4:
			FinishedTrain();
			break;
		default:
			break;
		}

	}
	
	private void AttackTrain(){
		if(attackTrainPass == false){
			// Within 2.5 units of the spear soldier, time freezes and the marker is spawned; the
			// !pointOutClone check stops later frozen frames from spawning more.
			if(SpearSoldier.transform.position.x - Player.transform.position.x <= 2.5f ){


				TimeStop();
				if(!pointOutClone){
					
					pointOutClone = Instantiate(PointOut,ButtonAttack.transform.position,Quaternion.identity) as GameObject;	
					pointOutClone.transform.parent = Camera.main.transform;
				}
			
				// The tap is checked with the inherited OnTouch against the button collider;
				// TimeRun restores time, hides Dark and removes the marker before the stage
				// advances and the character attacks.
				if(Input.GetMouseButtonDown(0) && OnTouch(ButtonAttack,Input.mousePosition)){
					
					TimeRun();
					
					stage = 1;
					
					attackTrainPass = true;
					
					m_charactor.Attack();
				}
				
				
			}
		}
	}
	
	private void JumpTrain(){
		if(jumpTrainPass == false){
			if(ShildSoldier.transform.position.x - Player.transform.position.x <= 3.8f){
				TimeStop();
				if(!pointOutClone){
					
					pointOutClone = Instantiate(PointOut,ButtonJump.transform.position,Quaternion.identity) as GameObject;	
					pointOutClone.transform.parent = Camera.main.transform;
				}
				
				if(Input.GetMouseButtonDown(0) && OnTouch(ButtonJump,Input.mousePosition)){
					
					TimeRun();
					
					stage = 2;
					
					attackTrainPass = jumpTrainPass;
					
					m_charactor.Jump();

				}
			}
		}else {
			Destroy(pointOutClone);
		}
	}
	
	private void RampageTrain(){
		// Same freeze-and-wait pattern at 3.8 units from the captain; the else branch clears any
		// leftover marker while the captain is still farther away.
		if(SpearSoldierCapteam.transform.position.x - Player.transform.position.x <= 3.8f){
			TimeStop();
			if(!pointOutClone){
				pointOutClone = Instantiate(PointOut,ButtonBoom.transform.position,Quaternion.identity) as GameObject;	
				pointOutClone.transform.parent = Camera.main.transform;
			}
			
			if(Input.GetMouseButtonDown(0) && OnTouch(ButtonBoom,Input.mousePosition)){
				
				TimeRun();
				
				stage = 3;
				
				m_charactor.Rampage();
			}
		}else{
			Destroy(pointOutClone);
		}
	}
	
	private void BossTrain(){
		switch(state){ 
		case 0:
			// Runs once, because setting scale.x to -1 flips the boss and makes the test false
			// from then on; it also registers the boss and its UI with SFGameManager.
			if(Boss.transform.localScale.x > 0f){
				Vector3 bossscale = Boss.transform.localScale;
				bossscale.x = -1;
				Boss.transform.localScale = bossscale;
				
				SFGameManager.Manager().ImTheBoss(Boss);
				
				SFGameManager.Manager().ActiveBossUI();
			}
			
			// Within 1 unit the boss attacks: the rampage ends, the player takes UnderAttack(2),
			// plays Run and cries, and the sequence moves to state 1.
			if(Boss.transform.position.x - Player.transform.position.x < 1f){
				
				Player.GetComponent<SFCharactor>().FinishRampage();
				
				Boss.GetComponent<Animator>().Play("Attack");
				
				Player.GetComponent<SFCharactor>().UnderAttack(2);

				Player.GetComponent<SFCharactor>().anim.Play("Run");
				
				Player.GetComponent<SFCharactor>().Cry();
				
				state = 1;
			}
			break;
		case 1:
			// Once the player is more than 3 units past the boss, the boss flips back to positive
			// scale, and after that BossBehindAttack moves it right at 12 units per second every
			// frame.
			if(Player.transform.position.x - Boss.transform.position.x > 3.0f){
				if(Boss.transform.localScale.x < 0){
					Vector3 scale = Boss.transform.localScale;
					scale.x = 1f;
					Boss.transform.localScale = scale;
				}
			}
			
			if(Boss.transform.localScale.x > 0){
				
				BossBehindAttack();
				
			}
			break;
		case 2:
			playerShowTimeTest();
			break;
		default: break;
		}
	}
	
	private void BossBehindAttack(){
		Boss.transform.Translate(Vector3.right * Time.deltaTime * 12.0f);
		// When the boss is within 1 unit behind the player, time freezes, which also stops the
		// deltaTime-based chase, and the jump marker appears.
		if(Player.transform.position.x - Boss.transform.position.x <= 1f){
			TimeStop();
			if(!pointOutClone){
					
				pointOutClone = Instantiate(PointOut,ButtonJump.transform.position,Quaternion.identity) as GameObject;	
				pointOutClone.transform.parent = Camera.main.transform;
			}
		}
			
			
			
		// Requiring pointOutClone means a tap only counts after the freeze has shown the marker.
		if(Input.GetMouseButtonDown(0) && pointOutClone && OnTouch(ButtonJump,Input.mousePosition)){
			
			TimeRun();
			
			SFGameManager.Manager().PlayerShowTime();
			
			SFKickBoss.isTraining = true;
			
			m_charactor.Jump();
			
			// Both character speeds are set to 0 before the state moves to 2, where
			// playerShowTimeTest takes over.
			m_charactor.SetSpeed(0);
			m_charactor.SetLevelSpeed(0);
			
			Destroy(pointOutClone);

			state = 2;
		}
	}
	
	private void playerShowTimeTest(){
		// Each frame eases the boss toward a point 2 units ahead of the player, at the boss's own
		// height and z 0, covering 5×deltaTime of the gap, which is about 8% per frame at 60 fps.
		Vector3 playerFocusPosition = Player.transform.position + Vector3.right * 2;
		
		playerFocusPosition.y = Boss.transform.position.y;
		
		playerFocusPosition.z = 0;
		
		Boss.transform.position = Vector3.Lerp(Boss.transform.position,playerFocusPosition,Time.deltaTime * 5f);
	}
	
	/// <summary>
	/// Public and also reached every frame through stage 4; finishTime is only set while m_SlashTip
	/// exists.
	/// </summary>
	public void FinishedTrain(){
		
		stage = 4;
		
		SFKickBoss.isTraining = false;
		
		if(m_SlashTip){
			finishTime = Time.time;
			
			SFKickBoss.GetSingle().AutoDestroy();
			
			SoundPlayer.GetSoundPlayer().PlayEasySound();
			
			m_charactor.Happy();
		}
		
		// The pass banner shows 1 s after finishTime, and the menu loads 2 s after the banner;
		// hadPass keeps the banner from spawning twice.
		if(Time.time - finishTime >= 1f){
			if(hadPass == false){
				if(!PassTitle){
					
					Vector3 pos = transform.position;
					pos.z = 0f;
					
					PassTitle = Instantiate(Pass,pos,Quaternion.identity) as GameObject;
					
					PassTitle.transform.parent = Camera.main.transform;
					
					m_charactor.Happy();
					
					m_charactor.SetLevelSpeed(8f);
				}
				
				passTitleTime = Time.time;
				hadPass = true;
			}else{
				if(Time.time - passTitleTime >= 2f){
					
					m_charactor.Happy();
					
					SFTransiteScene.NextScene = "Menu";
					
					Application.LoadLevel("TransitScene");
				}
			}
		}
		
	}
	
	private void TimeStop(){
		// At timeScale 0 deltaTime is zero, so motion halts, but Update keeps running and still
		// reads the tap.
		Time.timeScale = 0f;
		Dark.SetActive(true);
	}
	
	private void TimeRun(){
		Time.timeScale = 1f;
		// Destroying the marker here lets the next stage's !pointOutClone check spawn a fresh one.
		Destroy(pointOutClone);
		Dark.SetActive(false);
	}
}
