/*
 * Damages enemies in the tornado's core, destroys hazards, and on destroy gives the player extra
 * attack equal to the tick damage it dealt.
 */
using UnityEngine;

public class SFTomadoCore : MonoBehaviour
{
    private int m_Level;
    int damage;
    float lastTickTime;
    int addUpPower;
    void Start()
    {
        m_Level = SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().m_Level;
        // Player level 2 gives 60 per tick.
        damage = 20 * (1 + m_Level);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enermy")
        {
            other.SendMessage("UnderAttack", 50);
        }
        if (other.tag == "Hazard")
        {
            Destroy(other.gameObject);
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Enermy")
        {
            // lastTickTime is shared, so at most one tick lands per 0.5 s across all enemies; only
            // ticks count toward addUpPower, not the 50 entry hit.
            if (Time.time - lastTickTime > 0.5f)
            {
                other.SendMessage("UnderAttack", damage);
                lastTickTime = Time.time;
                addUpPower += damage;
            }
        }
    }
    void OnDestroy()
    {
        SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().SetExtraATK(addUpPower);
    }
}
