/*
 * Damages objects whose tag matches the chosen TargetTag while they overlap this trigger, and
 * destroys any "Hazard" it touches with a smoke effect. Entry deals one hit, then OnTriggerStay2D
 * repeats Damage at most every 0.1 seconds.
 */
using UnityEngine;

public class SFAttackCircle : SFRampageBase
{
    public enum TargetTag
    {
        Enermy,
        Player,
    }
    public TargetTag m_TargetTag;
    private string sTag;

    Transform player;

    private float preTime;
    Vector3 offset = Vector3.right * 1.5f + Vector3.up * 0.2f;

    int Damage = 20;

    void Start()
    {
        // The enum name is the tag string compared against, so Enermy matches objects tagged
        // "Enermy".
        sTag = m_TargetTag.ToString();
        player = SFGameManager.Manager().GetPlayerObj().transform;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == sTag)
        {
            // preTime is one timestamp for every overlapping target, so two targets inside
            // together share the 0.1 s cadence rather than each getting its own.
            if (Time.time - preTime >= 0.1f)
            {
                other.gameObject.SendMessage("UnderAttack", Damage, SendMessageOptions.DontRequireReceiver);
                SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
                preTime = Time.time;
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
        if (other.tag == sTag)
        {
            // The entry hit passes 20, separate from Damage, so SetDamage does not change it.
            other.gameObject.SendMessage("UnderAttack", 20, SendMessageOptions.DontRequireReceiver);
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
        }
    }

    public void SetDamage(int d)
    {
        Damage = d;
    }
}
