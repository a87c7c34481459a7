/*
 * Rampage that boosts the player: for its first second the player runs at speed 20 and the first
 * enemy entered is grabbed and held in front; after that the player drops to speed 8, plays Run
 * faster and is made invincible. OnTriggerStay2D chips touching enemies and removes hazards
 * throughout.
 */
using UnityEngine;

public class SFLvBuRampage : SFRampageBase
{

    float preTime;
    float m_effectTime;
    float m_speedTime = 1.0f;
    float m_startTime;
    bool isProtected;

    Transform player;
    SFCharactor m_charactorScript;

    float attackTime;
    float contactHitTime;
    GameObject grabbedEnemy;

    bool gotTarget;

    void Start()
    {
        m_startTime = Time.time;
        isProtected = true;
        player = SFGameManager.Manager().GetPlayerObj().transform;
        m_charactorScript = player.GetComponent<SFCharactor>();

        m_charactorScript.SetSpeed(20);
    }
    public override void SpecialBehaviour()
    {
        // m_speedTime is 1 second, and isProtected makes this switch run once.
        if (Time.time - m_startTime > m_speedTime)
        {
            if (isProtected)
            {
                isProtected = false;
                m_charactorScript.anim.Play("Run");
                m_charactorScript.anim.speed = 1.5f;
                m_charactorScript.SetSpeed(8);

                m_charactorScript.MakeInvincible();
				m_charactorScript.PlayingSpecailAnim=false;
            }
        }
        else
        {
            if (grabbedEnemy)
            {
                // The grabbed enemy is pinned one unit right of the player and hit for 180 every
                // 0.1 s, calling SetEnergy(5) per hit, only during the first second.
                grabbedEnemy.transform.position = player.position + Vector3.right;
                if (Time.time - attackTime > 0.1f)
                {
                    attackTime = Time.time;
					grabbedEnemy.SendMessage("UnderAttack",180);
                    m_charactorScript.SetEnergy(5);
                    print("Cao");
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Enermy")
        {
            // contactHitTime is shared by all enemies, so contact damage is one 20-damage hit per
            // 0.1 s in total.
            if (Time.time - contactHitTime > 0.1f)
            {
                contactHitTime = Time.time;
                other.gameObject.SendMessage("UnderAttack", 20, SendMessageOptions.DontRequireReceiver);
                SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
            }
        }
        if (other.tag == "Hazard")
        {
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
            Destroy(other.gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // gotTarget is never cleared, so only the first enemy entered is grabbed, and the player
        // is launched upward at 10.
        if (!gotTarget)
        {
            if (other.tag == "Enermy")
            {
                grabbedEnemy = other.gameObject;
                gotTarget = true;
                player.gameObject.rigidbody2D.velocity = new Vector2(0, 10);
                m_charactorScript.anim.Play("Special");
            }
        }
    }

}
