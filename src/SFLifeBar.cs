/*
 * The small life bar over the intro boss, on its child "LifeBar". The child "Bar" is stretched
 * along x to the health as 0..1. The bar is found in Awake, because the boss updates it from its
 * own Start.
 */
using UnityEngine;

public class SFLifeBar : MonoBehaviour
{
    Transform bar;

    void Awake()
    {
        bar = transform.FindChild("Bar");
    }

    public void UpdateBar(float f)
    {
        Vector3 barScale = bar.localScale;
        barScale.x = Mathf.Clamp(f, 0f, 1f);
        bar.localScale = barScale;
    }
}
