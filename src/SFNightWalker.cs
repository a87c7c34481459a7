/*
 * Boss whose specials depend on how many attacks it has missed: SpawTine, SpearAttack or
 * FeiJianAttack. Each special runs as a two-step ActionState: step 0 runs right until a set
 * distance right of the camera, step 1 performs the attack. Landing from the spear dive, passing
 * the player, or finishing the tine run hands control back by setting m_state or wanted_state and
 * calling Miss or HitTheTarget.
 */
using UnityEngine;
public class SFNightWalker : SFBoss
{
    private int skillType;
    public GameObject m_FeiJian;
    public GameObject m_Tine;
    private GameObject Feijian;
    private bool hadJump;
    private float airTime;
    private int ActionState;
    private bool isJumpAttack;
    private bool hadCallTine;
    float speed;
    bool running;
    float spawnTime;
    public override void MissAttackBehaviour(int missTimes)
    {
        // Checks go in rising order so the highest threshold reached sets skillType; a chosen
        // skill starts from its run to the camera.
        if (missTimes > 1)
        {
            skillType = 1;
            wanted_state = State.SpecialFronAttack;
            ActionState = 0;
            // For example, 4 misses give skill 2 and 6 give skill 3, while exactly 2 or 3 give
            // skill 1.
            if (missTimes > 3)
            {
                skillType = 2;
            }
            if (missTimes > 5)
            {
                skillType = 3;
            }
        }
        else
        {
            // With one miss or none, it attacks from behind when left of the camera and from the
            // front otherwise.
            if (transform.position.x < Camera.main.transform.position.x)
            {
                wanted_state = State.BehindAttack;
            }
            else
            {
                wanted_state = State.FrontAttack;
            }
        }
    }
    public override void SpecialFronAttack()
    {
        switch (skillType)
        {
            case 1:
                SpawTine();
                break;
            case 2:
                SpearAttack();
                break;
            case 3:
                FeiJianAttack();
                break;
        }
    }

    void FeiJianAttack()
    {
        switch (ActionState)
        {
            case 0:
                // Step 0 runs right at 16 units per second until 6 units right of the camera, then
                // turns left to face the player.
                if (transform.position.x < Camera.main.transform.position.x + 6)
                {
                    if (transform.localScale.x < 0)
                    {
                        TurnRight();
                    }
                    transform.Translate(Vector3.right * Time.deltaTime * 16);
                }
                else
                {
                    if (transform.localScale.x > 0)
                    {
                        TurnLeft();
                    }
                    ActionState = 1;
                }
                break;
            case 1:
                UseFeiJian();
                break;
        }
    }

    void UseFeiJian()
    {
        if (transform.localScale.x > 0)
        {
            TurnLeft();
        }
        // The first frame with no FeiJian spawns it at the ground check with the boss's facing,
        // parented so it travels along, and hops upward at 8.
        if (!Feijian)
        {
            hadJump = false;
            rigidbody2D.velocity = new Vector2(0, 8f);
            Feijian = Instantiate(m_FeiJian, GetGroundCheck(), transform.rotation) as GameObject;
            Feijian.transform.localScale = transform.localScale;
            Feijian.transform.parent = transform;
        }
        else
        {
            if (!hadJump)
            {
                // While falling, once the FeiJian is at or below y 0.1 the boss is frozen with
                // gravity off, so only the leftward Translate moves it.
                if (rigidbody2D.velocity.y < 0)
                {
                    if (Feijian.transform.position.y <= 0.1f)
                    {
                        rigidbody2D.velocity = Vector2.zero;
                        rigidbody2D.gravityScale = 0;
                    }
                }
            }

            wanted_state = State.BehindAttack;
            if (!hadJump)
            {
                // Within 4 units of the player it unparents the FeiJian and double jumps at 12.8
                // with gravity back on; hadJump stops this branch from repeating.
                if (transform.position.x - Player.transform.position.x < 4)
                {
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("DoubleJump"))
                    {
                        Feijian.transform.parent = null;
                        anim.Play("DoubleJump");
                        rigidbody2D.velocity = new Vector2(0, 12.8f);
                        hadJump = true;
                        rigidbody2D.gravityScale = 1;
                    }
                }
            }
            // Once past the player the attack counts as a hit and the FeiJian is removed a second
            // later.
            if (transform.position.x < Player.position.x)
            {
                HitTheTarget();
                Destroy(Feijian, 1f);
            }
        }
        // Every frame of step 1 moves the boss left at 6 units per second.
        transform.Translate(Vector3.left * Time.deltaTime * 6);
    }
    void SpearAttack()
    {
        switch (ActionState)
        {
            case 0:
                // Same approach as FeiJianAttack, but at 12 units per second.
                if (transform.position.x < Camera.main.transform.position.x + 6)
                {
                    if (transform.localScale.x < 0)
                    {
                        TurnRight();
                    }
                    transform.Translate(Vector3.right * Time.deltaTime * 12);
                }
                else
                {
                    if (transform.localScale.x > 0)
                    {
                        TurnLeft();
                    }
                    ActionState = 1;
                }
                break;
            case 1:
                JumpAndSpear();
                break;
        }

    }
    void JumpAndSpear()
    {
        if (!isJumpAttack)
        {
            // Within 6 units it jumps at 12; the DoubleJump check stops the jump restarting while
            // that animation plays, and 0.2 s after airTime it dives at the player.
            if (transform.position.x - Player.transform.position.x < 6)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("DoubleJump"))
                {
                    rigidbody2D.velocity = new Vector2(0, 12f);
                    anim.Play("DoubleJump");
                    airTime = Time.time;
                }
                if (Time.time - airTime > 0.2f)
                {
                    LockTarget();
                    wanted_state = State.FrontAttack;
                    isJumpAttack = true;
                }
            }
        }
        // Passing the player during the spear attack calls Miss.
        if (transform.position.x < Player.position.x)
        {
            Miss();
        }

    }

    void LockTarget()
    {
        // Velocity is six times the offset to the player, so a gap of (-5, -3) gives (-30, -18);
        // farther targets are reached faster.
        Vector2 vec = new Vector2(Player.transform.position.x - transform.position.x, Player.transform.position.y - transform.position.y);
        rigidbody2D.velocity = vec * 6f;
    }
    float ConvertAngle(Vector3 ShootPoint)
    {
        float dx = ShootPoint.x - Player.transform.position.x;
        float dy = ShootPoint.y - Player.transform.position.y;

        float rad = Mathf.Atan2(dy, dx);

        float angle = rad * 180 / Mathf.PI;

        return angle;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Only the dive's landing resets here: ActionState returns to 0 for the next special and
        // both states are handed back.
        if (isJumpAttack)
        {
            transform.rotation = Quaternion.identity;
            GetComponent<Animator>().Play("Run");
            isJumpAttack = false;
            ActionState = 0;
            m_state = State.FrontAttack;
            wanted_state = State.BehindAttack;
        }
    }

    void SpawTine()
    {
        switch (ActionState)
        {
            case 0:
                // Tine runs stop at 3.5 units right of the camera and keep facing right;
                // hadCallTine and running are cleared for CallTine.
                if (transform.position.x < Camera.main.transform.position.x + 3.5f)
                {
                    if (transform.localScale.x < 0)
                    {
                        TurnRight();
                    }
                    transform.Translate(Vector3.right * Time.deltaTime * 12);
                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        TurnRight();
                    }
                    hadCallTine = false;
                    running = false;
                    ActionState = 1;
                }
                break;
            case 1:
                CallTine();
                break;
        }
    }
    void CallTine()
    {
        // Every 2 seconds, while more than 2 units ahead of the player, three Tines spawn at x,
        // x+1 and x+2 on y -1.2, each destroyed after 4 seconds.
        if (transform.position.x - Player.position.x > 2 && Time.time - spawnTime > 2f)
        {
            for (int i = 0; i < 3; i++)
            {
                Vector3 pos = new Vector3(transform.position.x+i, -1.2f, 0);
                GameObject tine = Instantiate(m_Tine, pos, Quaternion.identity) as GameObject;
                tine.transform.localScale = transform.localScale;
                Destroy(tine, 4);
            }
            spawnTime = Time.time;
        }
        wanted_state = State.FrontAttack;
        if (!running)
        {
            // Moving at level speed minus 0.5 lets the player close in; within 1 unit, running
            // turns on and the next frame ends the special with Miss.
            if (transform.position.x - Player.position.x > 1.0f)
            {
                speed = SFGameManager.Manager().GetLevelSpeed() - 0.5f;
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
        }
        transform.Translate(Vector3.right * Time.deltaTime * speed);
    }
}
