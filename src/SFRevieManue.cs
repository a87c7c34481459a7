/*
 * Revive menu, shown when the hero dies with no helper to save him, or when a revive (a helper's
 * too) is short of diamonds. It sets its instance in Awake and hides itself in Start. While shown,
 * it checks each new touch against its two buttons, as SFStopPanel does: "Revive" revives through
 * SFGameManager (20 diamonds, or the buy-diamond panel when short), and "GiveUp" ends the run for
 * the score scene.
 */
using UnityEngine;

public class SFRevieManue : SFTouchSystem
{
    private Collider2D m_ReviveButton;
    private Collider2D m_GiveUpButton;

    /// <summary>
    /// Set in Awake, so the menu must be active when the scene starts; it hides itself in Start.
    /// </summary>
    static SFRevieManue m_Manue;

    public static SFRevieManue GetSingleTone()
    {
        return m_Manue;
    }

    void Awake()
    {
        m_Manue = GetComponent<SFRevieManue>();
    }

    void Start()
    {
        m_ReviveButton = transform.FindChild("Revive").collider2D;
        m_GiveUpButton = transform.FindChild("GiveUp").collider2D;
        // Hidden in Start, as SFStopPanel does; Update stops until ShowUI shows it again.
        gameObject.SetActive(false);
    }

    public void ShowUI()
    {
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // Only a new touch counts, so one tap cannot pay for two revives.
                if (Input.GetTouch(i).phase != TouchPhase.Began)
                {
                    continue;
                }
                Vector3 touchPos = Input.GetTouch(i).position;
                if (OnTouch(m_ReviveButton, touchPos))
                {
                    SFGameManager.Manager().Revive();
                    // Without enough diamonds the hero stays dead and the menu stays up, so the
                    // player can still give up after the buy-diamond panel.
                    if (SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().m_state != SFCharactor.State.Over)
                    {
                        gameObject.SetActive(false);
                    }
                }
                else if (OnTouch(m_GiveUpButton, touchPos))
                {
                    gameObject.SetActive(false);
                    SFGameManager.Manager().ReStart();
                }
            }
        }
    }
}
