/*
 * Pops numbers and short notices over the run: damage dealt, score, extra attack, the slash
 * count, and the picture tips (super, energy, healing, miss, warning, punch, boom). Every popped
 * object is made from a prefab loaded on first use and is destroyed after popTime seconds. The
 * numbers are written into the UILabel of the "Prefabs/UI/PopNum" prefab; the tips are pictures
 * and carry no text.
 */
using UnityEngine;

public class SFPopNumManager : MonoBehaviour
{
    GameObject Num;
    GameObject Super;
    GameObject MP;
    GameObject Healing;
    GameObject Miss;
    GameObject Warning;
    GameObject Punch;
    GameObject Boom;

    float popTime = 1f;

    /// <summary>
    /// The slash count shown last; a new count replaces it instead of piling up.
    /// </summary>
    GameObject m_HitNum;

    static SFPopNumManager manager;

    void Init()
    {
        Num = Resources.Load("Prefabs/UI/PopNum") as GameObject;
        Super = Resources.Load("Tip/Super") as GameObject;
        MP = Resources.Load("Tip/MP") as GameObject;
        Healing = Resources.Load("Tip/Healing") as GameObject;
        Miss = Resources.Load("Tip/Miss") as GameObject;
        Warning = Resources.Load("Tip/Warming") as GameObject;
        Punch = Resources.Load("Tip/Punch") as GameObject;
        Boom = Resources.Load("Tip/Boom") as GameObject;
    }

    /// <summary>
    /// Lazily creates a host object the first time it is asked for, and again if that object has
    /// been destroyed with its scene.
    /// </summary>
    public static SFPopNumManager GetManager()
    {
        if (!manager)
        {
            GameObject host = new GameObject("PopNumManager");
            host.AddComponent<SFPopNumManager>();
            manager = host.GetComponent<SFPopNumManager>();
        }
        return manager;
    }

    GameObject Pop(GameObject prefab, Vector3 pos)
    {
        pos.z = 0;
        GameObject pop = Instantiate(prefab, pos, Quaternion.identity) as GameObject;
        Destroy(pop, popTime);
        return pop;
    }

    GameObject PopText(string text, Vector3 pos)
    {
        if (!Num) { Init(); }
        GameObject pop = Pop(Num, pos);
        UILabel label = pop.GetComponent<UILabel>();
        // A prefab without its label is missing art; the run goes on without the number.
        if (label)
        {
            label.text = text;
        }
        return pop;
    }

    #region NUMBERS
    /// <summary>
    /// Damage taken by an enemy or a boss, over its head.
    /// </summary>
    public void PopNum(int num, Vector3 pos)
    {
        PopText(num.ToString(), pos + Vector3.up);
    }

    /// <summary>
    /// Score won, e.g. "+1000" for a KO, over the hero's head.
    /// </summary>
    public void PopPoint(int point)
    {
        Vector3 pos = SFGameManager.Manager().GetPlayerObj().transform.position + Vector3.up * 1.5f;
        PopText("+" + point, pos);
    }

    public void PopAddATKNum(int num, Vector3 pos)
    {
        PopText("ATK+" + num, pos + Vector3.up);
    }

    /// <summary>
    /// Slashes landed in the boss phase, e.g. "5 HIT", at the top of the screen. It is parented to
    /// the camera so it stays on screen while the view scrolls.
    /// </summary>
    public void PopHitNum(int num)
    {
        if (m_HitNum)
        {
            Destroy(m_HitNum);
        }
        Transform cam = Camera.main.transform;
        m_HitNum = PopText(num + " HIT", cam.position + Vector3.up * 2f);
        m_HitNum.transform.parent = cam;
    }
    #endregion

    #region TIPS
    public void PopSuper(Vector3 pos)
    {
        if (!Super) { Init(); }
        Pop(Super, pos + Vector3.up);
    }

    public void PopMP(Vector3 pos)
    {
        if (!MP) { Init(); }
        Pop(MP, pos + Vector3.up);
    }

    public void PopHealing(Vector3 pos)
    {
        if (!Healing) { Init(); }
        Pop(Healing, pos + Vector3.up);
    }

    public void PopMiss(Vector3 pos)
    {
        if (!Miss) { Init(); }
        Pop(Miss, pos + Vector3.up);
    }

    /// <summary>
    /// The caller already places it over the danger, so the position is used as it is.
    /// </summary>
    public void PopWarningOverHead(Vector3 pos)
    {
        if (!Warning) { Init(); }
        Pop(Warning, pos);
    }

    public void GetPunchTip(Vector3 pos)
    {
        if (!Punch) { Init(); }
        Pop(Punch, pos);
    }

    public void GetBoomTip(Vector3 pos)
    {
        if (!Boom) { Init(); }
        Pop(Boom, pos);
    }
    #endregion
}
