/*
 * The rampage button's energy light. It registers itself with SFGameManager, which passes on every
 * energy change (0..100). Its child "Light" is shown only while the energy is full, since a
 * rampage needs exactly 100.
 */
using UnityEngine;

public class SFBoomButton : MonoBehaviour
{
    GameObject m_Light;

    void Start()
    {
        m_Light = transform.FindChild("Light").gameObject;
        // Registered in Start, after SFGameManager has set its instance in Awake.
        SFGameManager.Manager().ImTheBoomButton(gameObject);
    }

    public void UpdateEnergy(float e)
    {
        m_Light.SetActive(e >= 100);
    }
}
