using UnityEngine;

/// <summary>
/// The captive calling for help in the final boss's opening run: the camera's child "MvHelp",
/// hidden until the boss is caught. PlayAudio plays her cry as the boss carries her off, then hides
/// her again.
/// </summary>
public class SFMvHelp : MonoBehaviour {

    static SFMvHelp m_MeiNv;

    /// <summary>
    /// Found through the camera, as the game manager finds its "Boss" and "ShowTime" texts, since a
    /// hidden object cannot register itself.
    /// </summary>
    public static SFMvHelp MeiNv()
    {
        if (!m_MeiNv)
        {
            m_MeiNv = Camera.main.transform.FindChild("MvHelp").GetComponent<SFMvHelp>();
        }
        return m_MeiNv;
    }

    /// <summary>
    /// Called every frame after the catch, so only the first call shows her.
    /// </summary>
    public void Show()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public void PlayAudio()
    {
        // A hidden object plays no sound, so she shows for the cry even if the boss left before
        // being caught.
        gameObject.SetActive(true);
        audio.Play();
        Invoke("Hide", 2f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
