/*
 * Boss whose special attacks are picked by how many attacks it has missed and which side of the
 * camera it stands on. MissAttackBehaviour sets wanted_state and skillType, then SpecialFronAttack
 * runs SkillOne (retreat while firing watermelons, then run back) or SkillTwo (shadow the player
 * and ram it four times). Shoot and Cannon spawn SFWatermalone projectiles and share the
 * gunShootTime cooldown.
 */
using UnityEngine;

public class SFBossRobot : SFBoss
{
    private int skillType;
    public GameObject[] m_Watermelon;
    AudioClip PushSound; AudioClip AttackSound; AudioClip RobotActive;
    Transform CannonPos;
    float gunShootTime;
    float speed;
    float prepareScapeTime;
    bool scape;
    float attackTime;
    float attackTimes;
    float shootInterval = 1;
    void Awake()
    {
        PushSound = Resources.Load("Sound/PushBar") as AudioClip;
        AttackSound = Resources.Load("Sound/Spine") as AudioClip;
        RobotActive = Resources.Load("Sound/RobotActive") as AudioClip;
        CannonPos = transform.Find("CannonPos");
    }
    public override void MissAttackBehaviour(int missTimes)
    {
        // Left of the camera picks the behind path and skill 2, right of it the front path and
        // skill 1; two or more misses switch to the special attack.
        if (transform.position.x < mainCamera.position.x)
        {
            if (missTimes >= 2)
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
            if (missTimes >= 2)
            {
                wanted_state = State.SpecialFronAttack;
                skillType = 1;
            }
            else
            {
                wanted_state = State.FrontAttack;
            }
        } 
        // The activation sound starts only if nothing is playing, so it does not cut off a clip
        // already playing.
        if (!audio.isPlaying)
        {
            audio.clip = RobotActive;
            audio.Play();
        }
    }
    public override void SpecialFronAttack()
    {
        switch (skillType)
        {
            case 1:
                SkillOne();
                break;
            case 2:
                SkillTwo();
                break;
        }
    }
    /// <summary>
    /// 机器人一技能：射击 大炮
    /// </summary>
    void SkillOne()
    {
        // Phase one runs while scape is false: while more than 3 units ahead of the player it
        // moves at level speed minus 0.5, so the player gains 0.5 units per second, and fires; at
        // 3 units or less it sets scape and turns right.
        if (!scape)
        {
            if (transform.position.x - Player.position.x > 3)
            {
                speed = SFGameManager.Manager().GetLevelSpeed() - 0.5f;
                if (transform.localScale.x > 0)
                {
                    TurnLeft();
                }
                // One shot per shootInterval seconds (1 by default); Shoot and Cannon both reset
                // gunShootTime.
                if (Time.time - gunShootTime > shootInterval)
                {
                    // Integer Range gives 0 to 8, so 6, 7 or 8 (3 in 9) picks Shoot and the other
                    // 6 in 9 pick Cannon.
                    if (UnityEngine.Random.Range(0, 9) > 5)
                    {
                        Shoot(5);
                    }
                    else
                    {
                        Cannon();
                    }
                }
                transform.Translate(Vector3.right * speed * Time.deltaTime);
            }
            else
            {
                scape = true;
                if (transform.localScale.x < 0)
                {
                    TurnRight();
                }
            }
        }
        else
        {
            // Phase two runs at level speed plus 0.5 until at least 4 units ahead of the player,
            // then hands over to BehindAttack through HitTheTarget.
            if (transform.position.x - Player.position.x < 4)
            {
                speed = SFGameManager.Manager().GetLevelSpeed() + 0.5f;
                transform.Translate(Vector3.right * speed * Time.deltaTime);
            }
            else
            {
                m_state = State.BehindAttack;
                HitTheTarget();
            }
        }
    }
    /// <summary>
    /// 技能2：撞
    /// </summary>
    void SkillTwo()
    {
        if (transform.localScale.x < 0)
        {
            TurnRight();
        }
        // attackTimes goes 0, 1, 2, 3 before exceeding 3, so four CloseAttack calls happen, each
        // more than one second after the last.
        if (attackTimes <= 3)
        {
            Vector3 prepos = transform.position;
            prepos.x = Player.position.x - 1f;
            // Eases toward one unit left of the player's x each frame, keeping its own y.
            transform.position = Vector3.Lerp(transform.position, prepos, Time.deltaTime * 5);
            if (Time.time - attackTime > 1)
            {
                attackTimes++;
                CloseAttack();
            }
        }
        else
        {
            wanted_state = State.BehindAttack;
            // The count resets only once the player is more than 1.28 units to the right, so the
            // next SkillTwo starts from zero.
            if (Player.position.x - transform.position.x > 1.28f)
            {
                attackTimes = 0;
                m_state = State.BehindAttack;
            }
        }
    }
    /// <summary>
    /// 技能3：
    /// </summary>
    void SkillThree()
    {

    }

    void CloseAttack()
    {
        attackTime = Time.time;
        audio.clip = PushSound;
        audio.Play();
        anim.Play("CtrAttack");
    }

    void Shoot(int shotSpeed)
    {
        // Integer Range excludes the max, so any element may be picked.
        int i = UnityEngine.Random.Range(0, m_Watermelon.Length);
        GameObject melon = Instantiate(m_Watermelon[i], attackPos.position, transform.rotation) as GameObject;
        melon.GetComponent<SFWatermalone>().SetSpeed(shotSpeed);
        gunShootTime = Time.time;
        anim.Play("GunAttack");
    }

    void DropBoom()
    {

    }
    /// <summary>
    /// 大炮
    /// </summary>
    void Cannon()
    {

        float distance = transform.position.x - Player.position.x;
        int i = UnityEngine.Random.Range(0, m_Watermelon.Length);
        GameObject melon = Instantiate(m_Watermelon[i], CannonPos.position, transform.rotation) as GameObject;
        melon.GetComponent<SFWatermalone>().SetSpeed(0);
        // Launch velocity comes from the horizontal gap d: d = 5 gives (-6, 5), so a farther
        // player gets a longer, higher arc; isKinematic false lets gravity act on it.
        melon.rigidbody2D.velocity = new Vector2(-distance-1,distance);
        melon.rigidbody2D.isKinematic = false;
        gunShootTime = Time.time;
        anim.Play("CannonAttack");
    }

    public override void UnderAttackBehaviour()
    {
    }
}
