/*
 * The distance-to-boss bar of the run. The child "Bar" is stretched along x as the run nears the
 * boss (0 at the start, 1 at the boss). It hides when a boss fight starts and shows again after
 * the next theme begins.
 */
using UnityEngine;

public class SFDistBar : MonoBehaviour
{
    Transform bar;

    /// <summary>
    /// Set in Awake, so the bar must be active when the scene starts.
    /// </summary>
    static SFDistBar m_DistBar;

    public static SFDistBar GetSingletone()
    {
        return m_DistBar;
    }

    void Awake()
    {
        m_DistBar = GetComponent<SFDistBar>();
        bar = transform.FindChild("Bar");
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateBar(float f)
    {
        // The distance passes the boss distance while the boss is being called, so f can go over 1.
        Vector3 barScale = bar.localScale;
        barScale.x = Mathf.Clamp(f, 0f, 1f);
        bar.localScale = barScale;
    }
}
