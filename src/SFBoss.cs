/*
 * Drives a boss enemy as a per-frame state machine. It stays idle until the player is within 12
 * units on x, then each frame casts a short forward ray for a hit on the player and runs the
 * action for m_state. Drifting more than 8 units from the camera on x forces WaitForAttack, which
 * pins the boss beside the camera for a second before resuming wanted_state. Damage goes through
 * UnderAttack or MustHit into CalculateLife, which updates the life bar, briefly disables
 * Enermy–Player collisions and, on the first drop to zero, launches the body and reports the KO.
 */
using UnityEngine;

public class SFBoss : SFHealth {
    public enum State
    {        
        FrontAttack,
        BehindAttack,
        PlayerShowTime,
        WaitForAttack,
        SpecialFronAttack,
    }
    public int m_ID;
    public float RampageTime = 5f;
    float Speed = 6;
	[HideInInspector]
	public Transform mainCamera;
	private Transform RemoteAttackPos;
	private Transform groundCheck;
	[HideInInspector]
	public Transform Player;
	[HideInInspector]
	public Transform attackPos;
	private int OriginalHealth;
	[HideInInspector]
	public float time;
	public State m_state;
    public State wanted_state;
    /// <summary>
    /// Miss adds one on each turn in FrontAttack or BehindAttack, HitTheTarget resets it, and
    /// WaitForAttack hands it to MissAttackBehaviour.
    /// </summary>
    int attackMissTimes;
	public GameObject Armo;
    SFEnermy m_Enermy;
    bool canAction;
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
    public SFFaceController m_Face;
    public SFVoiceBase m_Voice;
    RaycastHit2D hit;
    Vector3 RightOffset = new Vector3(7f,0f,0f);
    Vector3 LeftOffset = new Vector3(-7f,0f,0f);
    Vector3 waitPos;
    bool m_AttackSuccessul;
    bool isRampaging;
    /// <summary>
    /// With beAttackTime this marks a one-second window, counted from the first hit, during which
    /// the Enermy and Player layers do not collide.
    /// </summary>
    bool isUnderAttack;
    float beAttackTime;
    [HideInInspector]
    public bool isOver;
	void Start () {
        mainCamera = Camera.main.transform;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        groundCheck = transform.FindChild("groundCheck");
        m_Enermy = GetComponent<SFEnermy>();
        attackPos = transform.FindChild("attackPos");
        SFGameManager.Manager().ImTheBoss(this.gameObject);
        // Each boss already knocked out adds 2000, e.g. two KOs turn 5000 into 9000;
        // OriginalHealth is read afterwards, so the life bar uses the raised maximum.
        health += SFGameManager.Manager().GetKoBossNum() * 2000;
        OriginalHealth = health;
        anim = GetComponent<Animator>();
        m_Face = transform.FindChild("Face").GetComponent<SFFaceController>();
        gameObject.layer = LayerMask.NameToLayer("Enermy");
        gameObject.tag = "Enermy";
        m_Voice = GetComponent<SFVoiceBase>();
        LoadSpecial();
    }
    public virtual void LoadSpecial()
    {

    }
    /// <summary>
    /// Static, so one value is shared by every boss: seconds spent in PlayerShowTime before
    /// switching to BehindAttack.
    /// </summary>
    public static float playerShowTimeHourGlass = 5f;
	void Update () {
	    if(!canAction)
        {
            // Activation happens once: after the player comes within 12 units on x, the boss UI is
            // shown, Run starts, and later frames go straight to BossBehaviour.
            if(Mathf.Abs(transform.position.x - Player.transform.position.x) < 12f)
            {
                canAction = true;
                SFGameManager.Manager().ActiveBossUI();
                anim.Play("Run");
            }
        }else
        {
            BossBehaviour();
        }
	}
    void BossBehaviour()
    {
        if(!isOver)
        {
            PrepareToAttackBehaviour();
            // Example: camera at x=10 and boss at x=20 gives 10 > 8 with the boss on the right, so
            // it waits at x=17. The state check keeps time from being restamped while already
            // waiting.
            if (Mathf.Abs(transform.position.x - mainCamera.position.x) > 8f &&m_state != State.WaitForAttack)
            {
                m_state = State.WaitForAttack;
                time = Time.time;
                if (transform.position.x > mainCamera.position.x )
                {
                    waitPos = RightOffset;
                }else
                {
                    waitPos = LeftOffset;
                }
            }
            switch (m_state)
            {
                case State.FrontAttack:
                    FrontAttack();
                    break;
                case State.BehindAttack : 
                    BehindAttack();
                    break;
                case State.PlayerShowTime:
                    PlayerShowTime();
                    break;
                case State.WaitForAttack:
                    WaitForAttack();
                    break;
                case State.SpecialFronAttack:
                    SpecialFronAttack();
                    break;
            }
        }
      
        // This switch runs even after isOver, so the HitToOver or StepToOver motion keeps playing
        // once the state actions have stopped.
        switch (m_BaseState)
        {
            case BaseState.normal:
                if(!isOver)
                {
                    PrepareToAttackBehaviour();
                }
                break;
            case BaseState.hitToOver:
                HitToOver();
                break;
            case BaseState.StepToOver:
                StepToOver();
                break;
        }
        // Counted from the first hit of the window, because CalculateLife stamps beAttackTime only
        // while the window is closed.
        if(isUnderAttack && Time.time - beAttackTime > 1f)
        {
            isUnderAttack = false;
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"), LayerMask.NameToLayer("Player"), false);
        }
    }
    public void BeStepBehaviour()
    {
        if(transform.localScale.x > 0f)
        {
            m_state = State.PlayerShowTime;
            wanted_state = State.PlayerShowTime;
            time = Time.time;
            SFGameManager.Manager().PlayerShowTime();
        }
    }
    public virtual void PrepareToAttackBehaviour()
    {
        // The ray is 0.1 units long and points along Vector3.left times the x scale, so with
        // scale.x = -1 it points right; only a hit on the Player transform counts.
        hit = Physics2D.Raycast(attackPos.position,Vector3.left * transform.localScale.x,0.1f);
        if (hit.transform != null&& hit.transform == Player)
        {
            // Deals 1 damage on each frame the ray touches the player; rampaging only suppresses
            // the animation and voice.
            SFGameManager.Manager().AttackThePlayer(1);
            if(! isRampaging)
            {
                anim.Play("Attack");
                m_Voice.AHa();
            }
            HitTheTarget();
        }
    }
    public virtual void FinalSkill()
    {
    }
    public virtual void MissAttackBehaviour(int missTimes)
    {

    }
    public virtual void SpecialFronAttack()
    {

    }
    public void FrontAttack()
    {
        // The flip happens only on the frame the boss turns, so FrontAttackBehaviour and Miss run
        // once per pass, not every frame.
        if (transform.localScale.x > 0f)
        {
            Vector3 scale = transform.localScale;
            scale.x = -1f * Mathf.Abs(scale.x);
            transform.localScale = scale;
            FrontAttackBehaviour();
            Miss();
        }
        transform.Translate(Vector3.left * Time.deltaTime * Speed);
    }
    public void BehindAttack()
    {
        if (transform.localScale.x < 0f)
        {
            Vector3 scale = transform.localScale;
            scale.x = Mathf.Abs(scale.x);
            transform.localScale = scale;
            Miss();
        }
       
        transform.Translate(Vector3.right * Time.deltaTime * 14f);//往前走 
        // True whenever the player's x is less than 6 above the boss's, which includes the player
        // being behind it.
        if(Player.position.x - transform.position.x < 6f)
        {
            SoundPlayer.GetSoundPlayer().PlayWarningSound();
        }
    }
    void PlayerShowTime()
    {
        if (transform.localScale.x < 0f)
        {
            Vector3 scale = transform.localScale;
            scale.x =1f;
            scale.y = 1f;
            transform.localScale = scale;
        }
        if (rigidbody2D.velocity.x > 0f)
        {
            rigidbody2D.velocity = new Vector2(0f, 0f);
        }
        Vector3 pos = transform.position;
        // Eases x toward 3 units right of the player at a rate of 5 per second rather than
        // snapping there.
        pos.x = Mathf.Lerp(pos.x, Player.position.x+3f, Time.deltaTime * 5f);
        transform.position = pos;
        if (Time.time - time > playerShowTimeHourGlass)
        {
            m_state = State.BehindAttack;
            wanted_state = State.BehindAttack;
            m_Voice.NiMa();
        }
    }
    void WaitForAttack()
    {

        Vector3 pos = mainCamera.position + waitPos;
        pos.z = transform.position.z;
        pos.y = transform.position.y;
        transform.position = pos;
        MissAttackBehaviour(attackMissTimes);
        // After one second wanted_state resumes; since waitPos is 7 from the camera, the 8-unit
        // check does not fire again at once.
        if(Time.time - time > 1f)
        {
            m_state = wanted_state;
        }
    }

    void SpawnArmo(Vector3 p)
    {
        Instantiate(Armo, p, transform.rotation);
    }
    public void HitTheTarget()
    {
        attackMissTimes = 0;
        m_AttackSuccessul = true;
    }
    public void Miss()
    {
        attackMissTimes++;
        m_AttackSuccessul = false;
    }
    public void Jump()
    {
        if (Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground")))
        {
            Vector2 jumpVec = new Vector3(0f, 12f, 0f);
            rigidbody2D.velocity = jumpVec;
        }
    }
    public void Rampage()
    {
        // Repeated calls do nothing until ReleaseRampage clears the flag; RampageBehaviour runs
        // before the flag is set.
        if(isRampaging == false)
        {
            GetComponent<Animator>().Play("Rampage");
            RampageBehaviour();
            isRampaging = true;
            m_Voice.Special();
        }
    }
    public virtual void FrontAttackBehaviour()
    {
    }   
    public virtual void RampageBehaviour()
    {
    }
    public void ReleaseRampage()
    {
        anim.Play("Run");
        isRampaging = false;
    }
    public void SetSpeed(float s)
    {
        Speed = s;
    }
    void ImStepOnYourHead()
    {
        SoundPlayer.GetSoundPlayer().PlayStepOnEnermySound();
        if(isRampaging == false)
        {
            m_Face.Cry();
            m_Voice.WoLegeCha();
        }
        // A stomp finding health at or below zero starts StepToOver only once, with a small push
        // left; BeStepBehaviour still runs afterwards.
        if (health <= 0)
        {
            Over();
            if (m_BaseState != BaseState.StepToOver)
            {
                m_BaseState = BaseState.StepToOver;
                rigidbody2D.AddForce(-Vector2.right * 10f);
            }
        }
        BeStepBehaviour();
    }

    public override void UnderAttack(int harm)
    {
        health -= harm;
        CalculateLife();
        UnderAttackBehaviour();
        SFPopNumManager.GetManager().PopNum(harm, transform.position);
        if(m_state == State.PlayerShowTime)
        {
            m_Voice.YaoShiLa();
        }
        if(isRampaging == false)
        {
            m_Face.Terrified();
        }
    }
    public virtual void UnderAttackBehaviour()
    {
    }
    void CalculateLife()
    {
        if(isUnderAttack == false)
        {
            isUnderAttack = true;
            beAttackTime = Time.time;
        }
        // The isOver guard makes the KO report, reward and delayed destroy happen once even if
        // hits keep arriving in the two seconds before destruction.
        if (health <= 0 && isOver == false)
        {
            isOver = true;
            rigidbody2D.gravityScale = 0f;
            rigidbody2D.AddForce((Vector2.up + Vector2.right) * 800f);
            m_BaseState = BaseState.hitToOver;
            SFGameManager.Manager().KO(m_ID);
            SFSprizeManager.GetManager().GetKoBossWealth();          
            Destroy(gameObject, 2f);
        }
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enermy"), LayerMask.NameToLayer("Player"), true);
        // Health can drop below zero, so the ratio can be negative, e.g. -100 / 5000 = -0.02.
        SFGameManager.Manager().UpdateBossLifeBar((float)health / (float)OriginalHealth);
    }

    public override void MustHit(int harm)
    {
        health -= harm;
        CalculateLife();
    }
    public void TurnLeft()
    {
        Vector3 scale = transform.localScale;
        scale.x = -1f * Mathf.Abs(transform.localScale.x);
        transform.localScale = scale;
    }
    public void TurnRight()
    {
        Vector3 scale = transform.localScale;
        scale.x = Mathf.Abs(transform.localScale.x);
        transform.localScale = scale;
    }
    public Vector3 GetGroundCheck()
    {
        return groundCheck.position;
    }
    public int GetOriginalHealth()
    {
        return OriginalHealth;
    }
}
