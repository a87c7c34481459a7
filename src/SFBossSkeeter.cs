/*
 * Boss that chooses specials by miss count: exactly two misses run SkillOne, a staged dive, and
 * three or more run SkillTwo, hovering near the camera and summoning small skeeters. SkillOne
 * steps Stage from 1 (climb to the hover point) to 2 (aim for two seconds) to 3 (fly along its
 * tilt), and OnCollisionEnter2D ends the dive, restores gravity and resets Stage to 1. Hits
 * reported through SmallSkeeterUnderAttack damage the boss and after enough of them force skill 1.
 */
using UnityEngine;

public class SFBossSkeeter : SFBoss
{
    private int Stage = 1;
    private int skillType;

    private float prepareTime;
    private float speed;
    private bool isFlyAttack;

    public GameObject littleSkeeter;
    private Vector3 offset = new Vector3(6, 2, 0);
    private bool scape;
    private int beAttackTimes;
    float range = 1f;
    float lockTime;
    float callSkeeterTime;
    Vector3 ShootPoint;

    public override void MissAttackBehaviour(int missTimes)
    {
        if (missTimes >= 2)
        {
            wanted_state = State.SpecialFronAttack;
            skillType = 1;
            if (missTimes >= 3)
            {
                skillType = 2;
            }
        }
        else
        {
            if (transform.position.x < mainCamera.position.x)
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
                SkillOne();
                break;
            case 2:
                SkillTwo();
                break;
            case 3:
                SkillThree();
                break;
            default:
                break;
        }
    }

    void SkillOne()
    {
        switch (Stage)
        {
            case 1:
                // Right of the camera it lerps to the hover point; left of it, it first runs right
                // at 12 units per second.
                if (transform.position.x > Camera.main.transform.position.x)
                {
                    MoveToAttckPos();
                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        TurnRight();
                    }
                    transform.Translate(Vector3.right * Time.deltaTime * 12);
                }
                // The climb ends once y reaches 1.9, and lockTime starts the two-second aim of
                // Stage 2.
                if (transform.position.y >= 1.9f)
                {
                    Stage = 2;
                    lockTime = Time.time;
                }
                break;
            case 2:
                LockingTarget();
                break;
            case 3:
                FlyAttack();
                break;
            default:
                break;
        }
    }

    void SkillTwo()
    {
        if (transform.position.x > Camera.main.transform.position.x)
        {
            MoveToAttckPos();
            // Summons come at most every 5 seconds and only while right of the camera.
            if(Time.time-callSkeeterTime>5)
            {
                CallSkeeters();
            }
        }
        else
        {
            if (transform.localScale.x < 0)
            {
                TurnRight();
            }
            transform.Translate(Vector3.right * Time.deltaTime * 12);
        }
    }
    void SkillThree()
    {

    }
    void MoveToAttckPos()
    {
        if (transform.localScale.x > 0)
        {
            TurnLeft();
        }
        // Gravity and velocity are zeroed so the lerp, not physics, controls the hover.
        rigidbody2D.gravityScale = 0;
        rigidbody2D.velocity = Vector2.zero;

        Vector3 pos = Camera.main.transform.position + offset;
        pos.z = transform.position.z;
        transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * 5);
    }

    void LockingTarget()
    {
        // ShootPoint is refreshed every aiming frame, so the tilt follows the player until Stage 3
        // starts.
        ShootPoint = transform.position;
       
        transform.rotation = Quaternion.Euler(0,0,ConvertAngle());
        
        if (Time.time - lockTime >= 2)
        {
            Stage = 3;
        }
    }
    void FlyAttack()
    {
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
        {
            anim.Play("Attack");
        }
        isFlyAttack = true;
        // Translate works in local space, so moving left follows the Z tilt set while aiming.
        transform.Translate(Vector3.left * Time.deltaTime * 6);
    }

    void CallSkeeters()
    {
        for (int i = 0; i < 5; i++)
        {
            // Each summon is offset by up to range (1 unit) on every axis; all five are parented
            // to the boss so they move with it.
            Vector3 callPos = new Vector3(Random.Range(-range,range), Random.Range(-range, range),Random.Range(-range, range));
            GameObject skeeter = Instantiate(littleSkeeter, transform.position+callPos, Quaternion.identity) as GameObject;
            skeeter.GetComponent<SFMissile>().Target = Player;
            callSkeeterTime = Time.time;
            skeeter.transform.parent = transform;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (isFlyAttack)
        {
            // Any collision during the dive ends it: rotation and gravity are restored, Stage
            // returns to 1 and Miss is called.
            transform.rotation = Quaternion.identity;
            rigidbody2D.gravityScale = 1;
            GetComponent<Animator>().Play("Run");
            isFlyAttack = false;
            Stage = 1;
            m_state = State.FrontAttack;
            Miss();
        }
    }

    /// <summary>
    /// 将目标相对位置转换为角度；
    /// </summary>
    /// <returns></returns>
    float ConvertAngle()
    {
        // dx aims at a point 4 units right of the player. Example: boss at (10, 2), player at (2,
        // 0) gives dx 4, dy 2, atan2 about 0.46 rad, returned as about 26.6 degrees.
        float dx = ShootPoint.x - Player.position.x-4;
        float dy = ShootPoint.y - Player.position.y;

        float rad = Mathf.Atan2(dy, dx);

        float angle = rad * 180 / Mathf.PI;

        return angle;
    }

    void Fly()
    {
        rigidbody2D.gravityScale = 0;
        rigidbody2D.velocity = Vector2.zero;
        Vector3 Curpos = transform.position;
        Curpos.y = 2;
        Curpos.z = transform.position.z;
        transform.position = Vector3.Lerp(transform.position, Curpos, Time.deltaTime * 5);
    }

    public void SmallSkeeterUnderAttack()
    {
        UnderAttack(50);
        beAttackTimes++;
        // The 16th call switches back to skillType 1; each call passes 50 to UnderAttack.
        if(beAttackTimes>15)
        {
            skillType = 1;
        }
    }
}
