/*
 * The boss's life bar. It registers itself with SFGameManager and hides until a boss fight starts
 * (Active). The child "Bar" is stretched along x to the boss's health as 0..1. When the boss is
 * down to nothing the bar hides again, filled back up for the next boss.
 */
using UnityEngine;

public class SFBossLifeBar : MonoBehaviour
{
    Transform bar;

    void Start()
    {
        bar = transform.FindChild("Bar");
        // Registration comes before the bar hides itself, as SFStopPanel does.
        SFGameManager.Manager().ImTheBossLifeBar(gameObject);
        gameObject.SetActive(false);
    }

    public void Active()
    {
        gameObject.SetActive(true);
    }

    public void UpdateBarSize(float f)
    {
        Vector3 barScale = bar.localScale;
        barScale.x = Mathf.Clamp(f, 0f, 1f);
        if (f <= 0)
        {
            // The KO: the next boss starts with a full bar.
            barScale.x = 1f;
            gameObject.SetActive(false);
        }
        bar.localScale = barScale;
    }
}
