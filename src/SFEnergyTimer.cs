/*
 * The peach (heart) refill countdown: one heart every recoverTime (120) seconds, up to maxHeart
 * (5). The count runs from the time the hearts were last saved, the same time SFNetBase and
 * SFLocalBase use to work out the refill (SFLocalBase in tourist mode, SFNetBase otherwise), so
 * the countdown and their sums agree. When a heart is due it is added to MyTreasure.mHeart and
 * saved at once, which also moves the saved time to now, so the next heart is counted from there.
 * The object is made on first use and kept across scenes, since the hearts run out in the menu
 * and are asked for at login. The time left shows as mm:ss on the scene's "HeartTimer" label, when
 * the scene has one, and the menu's heart balance is updated with each heart.
 */
using UnityEngine;

public class SFEnergyTimer : MonoBehaviour
{
    int maxHeart = 5;
    long recoverTime = 120;
    bool isTicking;
    UILabel m_Label;

    static SFEnergyTimer m_Timer;

    public static SFEnergyTimer GetTimer()
    {
        if (!m_Timer)
        {
            GameObject timer = new GameObject("EnergyTimer");
            timer.AddComponent<SFEnergyTimer>();
            m_Timer = timer.GetComponent<SFEnergyTimer>();
            DontDestroyOnLoad(timer);
        }
        return m_Timer;
    }

    /// <summary>
    /// Starts the countdown; calling it again while it runs changes nothing.
    /// </summary>
    public void Show()
    {
        isTicking = true;
    }

    /// <summary>
    /// Stops the countdown and clears the time shown, e.g. after hearts were bought.
    /// </summary>
    public void StopTick()
    {
        isTicking = false;
        ShowText("");
    }

    void Update()
    {
        if (!isTicking)
        {
            return;
        }
        if (MyTreasure.mHeart >= maxHeart)
        {
            StopTick();
            return;
        }
        // The saved time is read every frame, because starting a game saves a new one.
        long passed = SFNetBase.UnixTime() - GetSavedTime();
        if (passed >= recoverTime)
        {
            // More than one heart is due when the game was away for a while, e.g. 250 s gives 2.
            long due = passed / recoverTime;
            if (due > maxHeart - MyTreasure.mHeart)
            {
                due = maxHeart - MyTreasure.mHeart;
            }
            MyTreasure.mHeart += (int)due;
            SaveHeart();
            FindMyObject menu = FindMyObject.Single();
            if (menu && menu.heart)
            {
                menu.heart.SetText(MyTreasure.mHeart.ToString());
            }
            if (MyTreasure.mHeart >= maxHeart)
            {
                StopTick();
                return;
            }
            passed = 0;
        }
        long left = recoverTime - passed;
        ShowText((left / 60).ToString("00") + ":" + (left % 60).ToString("00"));
    }

    long GetSavedTime()
    {
        if (SFPlayerDataManager.isTouristMode())
        {
            return SFLocalBase.GetSingle().GetWantGameTime();
        }
        return SFNetBase.GetManager().GetWantGameTime();
    }

    void SaveHeart()
    {
        if (SFPlayerDataManager.isTouristMode())
        {
            SFLocalBase.GetSingle().SetHeart(MyTreasure.mHeart);
            SFLocalBase.GetSingle().SetWantGameTime();
        }
        else
        {
            // Saves MyTreasure.mHeart with the time now.
            SFNetBase.GetManager().SetHeart(MyTreasure.mHeart);
        }
    }

    void ShowText(string text)
    {
        // The label belongs to the scene, so it is looked up again after a scene change.
        if (!m_Label)
        {
            GameObject labelObject = GameObject.Find("HeartTimer");
            if (labelObject)
            {
                m_Label = labelObject.GetComponent<UILabel>();
            }
        }
        if (m_Label)
        {
            m_Label.text = text;
        }
    }
}
