/*
 * The run's energy bar. It registers itself with SFGameManager, which sends it "UpdateEnergyBar"
 * with the energy as 0..1, and whose energy stars fly to its position. The child "Bar" is
 * stretched along x to the energy, as SFBreakFree does with its bar.
 */
using UnityEngine;

public class SFEnergyBar : MonoBehaviour
{
    Transform bar;

    void Start()
    {
        bar = transform.FindChild("Bar");
        SFGameManager.Manager().ImTheUIEnergy(gameObject);
    }

    void UpdateEnergyBar(float e)
    {
        Vector3 barScale = bar.localScale;
        barScale.x = Mathf.Clamp(e, 0f, 1f);
        bar.localScale = barScale;
    }
}
