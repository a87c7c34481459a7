/*
 * Scripted chase before the final boss fight: the object takes its health from SFGameManager and
 * runs ahead slower than level speed until the player closes within one unit, then speeds off. It
 * leaves by spawning DarWind, storing its remaining health back in the manager and destroying
 * itself; this happens after the catch once it is more than 4 units right of the camera or hit
 * more than 15 times, or 10 seconds after start or catch.
 */
using UnityEngine;

public class SFDZStartAnim : SFHealth
{

    Vector3 pos;
    Vector3 offset = new Vector3(2, 0, 0);
    Vector3 otherOffset = new Vector3(6, 0, 0);

    public GameObject DarWind;

    Transform Player;
    SFVoiceBase M_Voice;
    SFFaceController M_Face;

    float time;
    int defaultHealth;

    public SFLifeBar m_LifeBar;

    float speed;
    bool hadBeenCatch;
    bool Runing;
    int UnderAttackTimes;
    void Start()
    {
        health = SFGameManager.Manager().GetFinalBossHealth();

        Player = SFGameManager.Manager().GetPlayerObj().transform;

        M_Voice = GetComponent<SFVoiceBase>();
        M_Face = transform.FindChild("Face").GetComponent<SFFaceController>();
        m_LifeBar = transform.FindChild("LifeBar").GetComponent<SFLifeBar>();
        // The life bar fraction is health over this fixed 50000, so health 40000 shows 0.8.
        defaultHealth = 50000;
        time = Time.time;
        m_LifeBar.UpdateBar((float)health / (float)defaultHealth);
    }

    void Update()
    {
        if (!hadBeenCatch)
        {
            if (transform.position.x - Player.position.x > 1.0f)
            {
                speed = SFGameManager.Manager().GetLevelSpeed() - 0.5f;
            }
            else
            {
                hadBeenCatch = true;
                time = Time.time;
                speed = SFGameManager.Manager().GetLevelSpeed();
            }
        }
        else
        {
            // These catch reactions run again on every frame after the catch, not once.
            SFMvHelp.MeiNv().Show();
            speed = SFGameManager.Manager().GetLevelSpeed() + 2;
            Runing = true;
            M_Face.Complacent();
            SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().Angry();
        }
        transform.Translate(Vector3.right * Time.deltaTime * speed);
        if (hadBeenCatch)
        {

            if (transform.position.x - Camera.main.transform.position.x > 4 || UnderAttackTimes > 15)
            {
                Instantiate(DarWind, transform.position, transform.rotation);
                SFMvHelp.MeiNv().PlayAudio();
                SFGameManager.Manager().SetFinalBossHealth(health);
                FindObjectOfType<SFPlayerController>().ActiveStopButton();
                Destroy(gameObject);
            }
        }
        // time is reset at the catch, so the 10-second limit restarts then.
        if (Time.time - time > 10)
        {
            Instantiate(DarWind, transform.position, transform.rotation);
            SFMvHelp.MeiNv().PlayAudio();
            SFGameManager.Manager().SetFinalBossHealth(health);
            FindObjectOfType<SFPlayerController>().ActiveStopButton();
            Destroy(gameObject);
        }
    }

    public override void UnderAttack(int harm)
    {
        if (M_Voice)
        {
            M_Voice.YaoShiLa();
           if(!Runing)
           {
               M_Face.Cry(); 
           }
        }
        // A hit that would take health to zero or below leaves health unchanged, yet still pops
        // the number and counts toward the 15-hit exit.
        if (health - harm > 0)
        {
            health -= harm;
        }
        m_LifeBar.UpdateBar((float)health / (float)defaultHealth);

        SFPopNumManager.GetManager().PopNum(harm, transform.position);
        UnderAttackTimes++;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Hazard")
        {
            Destroy(other.gameObject);
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
        }
        if (other.gameObject.tag == "Enermy")
        {
            // Touched enemies take 80; without DontRequireReceiver, Unity logs an error if no
            // UnderAttack receiver exists.
            other.gameObject.SendMessage("UnderAttack", 80);
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
        }
    }
}
