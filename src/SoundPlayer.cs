/*
 * Plays the run's background music and its effect and voice clips on a lazily created
 * "SoundPlayer" object. The object is not kept across scenes, so leaving the run for the score or
 * menu scene also stops its music; the next run makes a new one on the first call. The music has
 * its own looping AudioSource; every effect and voice shares the other one, so a new clip cuts off
 * the one before it, as in SFPetSound. The clips are loaded from Resources on the first play.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    private AudioClip MainBG;
    private AudioClip BossBG;
    private AudioClip ShowTime;
    private AudioClip Jump;
    private AudioClip Slice;
    private AudioClip Spine;
    private AudioClip Warning;
    private AudioClip StepOnEnermy;
    private AudioClip Cheer;
    private AudioClip HolyShit;
    private AudioClip HitFly;
    private AudioClip Tool;
    private AudioClip Easy;
    private AudioClip ShootSound;

    private AudioSource m_BGSource;

    private void Init()
    {
        MainBG = Resources.Load("Sound/BG/Main") as AudioClip;
        BossBG = Resources.Load("Sound/BG/Boss") as AudioClip;
        ShowTime = Resources.Load("Sound/Effect/ShowTime") as AudioClip;
        Jump = Resources.Load("Sound/Effect/Jump") as AudioClip;
        Slice = Resources.Load("Sound/Effect/Slice") as AudioClip;
        Spine = Resources.Load("Sound/Effect/Spine") as AudioClip;
        Warning = Resources.Load("Sound/Effect/Warming") as AudioClip;
        StepOnEnermy = Resources.Load("Sound/Effect/StepOnEnermy") as AudioClip;
        Cheer = Resources.Load("Sound/Voice/Cheer") as AudioClip;
        HolyShit = Resources.Load("Sound/Voice/HolyShit") as AudioClip;
        HitFly = Resources.Load("Sound/Voice/HitFly") as AudioClip;
        Tool = Resources.Load("Sound/Effect/Tool") as AudioClip;
        Easy = Resources.Load("Sound/Voice/Easy") as AudioClip;
        ShootSound = Resources.Load("Sound/Effect/Shoot") as AudioClip;
    }

    private static SoundPlayer m_player;
    public static SoundPlayer GetSoundPlayer()
    {
        // A destroyed instance also counts as missing, so each scene gets its own player.
        if (!m_player)
        {
            GameObject sound = new GameObject("SoundPlayer");
            // This first AudioSource is the one `audio` returns: effects and voices. Awake adds
            // the second one for the music.
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundPlayer>();
            m_player = sound.GetComponent<SoundPlayer>();
        }
        return m_player;
    }

    void Awake()
    {
        m_BGSource = gameObject.AddComponent<AudioSource>();
        m_BGSource.loop = true;
    }

    /// <summary>
    /// MainBG serves as the loaded flag, as Cat does in SFPetSound.
    /// </summary>
    void CheckClips()
    {
        if (!MainBG)
        {
            Init();
        }
    }

    #region BG
    public void PlayMainBGSound()
    {
        CheckClips();
        PlayBG(MainBG);
    }

    public void PlayBossBGSound()
    {
        CheckClips();
        PlayBG(BossBG);
    }

    void PlayBG(AudioClip clip)
    {
        m_BGSource.Stop();
        m_BGSource.clip = clip;
        // Music stays off when the player has switched it off, as in SFBGMusicPlayer.
        if (SFPlayerDataManager.NeedBGMusic())
        {
            m_BGSource.Play();
        }
    }
    #endregion

    #region EFFECT AND VOICE
    void PlayClip(AudioClip clip, float pitch)
    {
        audio.pitch = pitch;
        audio.clip = clip;
        audio.Play();
    }

    public void PlayShowTimeSound()
    {
        CheckClips();
        PlayClip(ShowTime, 1f);
    }

    public void PlayJumpSound()
    {
        CheckClips();
        PlayClip(Jump, 1f);
    }

    public void PlaySliceSound()
    {
        CheckClips();
        PlayClip(Slice, 1f);
    }

    public void PlaySpineSound()
    {
        CheckClips();
        PlayClip(Spine, 1f);
    }

    public void PlayWarningSound()
    {
        CheckClips();
        PlayClip(Warning, 1f);
    }

    public void PlayStepOnEnermySound()
    {
        CheckClips();
        PlayClip(StepOnEnermy, 1f);
    }

    public void PlayCheerVoice()
    {
        CheckClips();
        PlayClip(Cheer, 1f);
    }

    public void PlayHolyShit()
    {
        CheckClips();
        PlayClip(HolyShit, 1f);
    }

    /// <summary>
    /// SFEnermy passes 1.5, or 1.6 to 1.9 at random, so each knocked-out enemy sounds a little
    /// different.
    /// </summary>
    public void PlayHitFlyVoice(float pitch)
    {
        CheckClips();
        PlayClip(HitFly, pitch);
    }

    public void PlayToolSound()
    {
        CheckClips();
        PlayClip(Tool, 1f);
    }

    public void PlayEasySound()
    {
        CheckClips();
        PlayClip(Easy, 1f);
    }

    /// <summary>
    /// Only hands the clip over: Shoot plays it on its own AudioSource, so arrows do not cut off
    /// the other effects.
    /// </summary>
    public AudioClip GetShootSound()
    {
        CheckClips();
        return ShootSound;
    }
    #endregion
}
