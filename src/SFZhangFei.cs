using UnityEngine;

/// <summary>
/// Hero whose rampage sends out a growing wave, and whose wave shots give extra attack to his next
/// hit when they touch an enemy.
/// </summary>
public class SFZhangFei : SFCharactor
{

    public override void RampageBehaviour()
    {
        // Parented to the hero like the other rampages, so the wave's OnDestroy ends the rampage
        // through the root after RampageTime. Each enemy it hits takes more with the hero's level.
        RampageClone = Instantiate(m_Rampage, transform.position, transform.rotation) as GameObject;
        RampageClone.transform.parent = transform;
        RampageClone.GetComponent<SFZhangFeiRampage>().SetLevel(m_Level);
        Destroy(RampageClone, RampageTime);
    }

    /// <summary>
    /// The extra attack is used up by the next hit, as SetExtraATK's is.
    /// </summary>
    public void AddEXATK(int e)
    {
        SetExtraATK(e);
    }
}
