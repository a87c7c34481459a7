/*
 * Plays short pet, voice and effect clips through one shared AudioSource on a lazily created
 * "PetSound" object. Callers get the instance from GetSoundPlayer and pass an index to PlaySound.
 * The clips are loaded from Resources on the first play. Each clip method sets its pitch before
 * playing, so a new sound cuts off the one before it.
 */
using UnityEngine;

public class SFPetSound : MonoBehaviour
{
    private AudioClip Cat;
    private AudioClip Pig;
    private AudioClip CNM;
    private AudioClip ATM;
    private AudioClip D;
    private AudioClip M;

    private void Init()
    {
        Cat = Resources.Load("Sound/Pet/Cat") as AudioClip;
        Pig = Resources.Load("Sound/Pet/Pig") as AudioClip;
        CNM = Resources.Load("Sound/Voice/JiaJia") as AudioClip;
        ATM = Resources.Load("Sound/Pet/ATM") as AudioClip;
        D = Resources.Load("Sound/Effect/Magic") as AudioClip;
        M = Resources.Load("Sound/Pet/M") as AudioClip;

    }
    private static SFPetSound m_sound;
    public static SFPetSound GetSoundPlayer()
    {
        // Unity's null check also treats a destroyed instance as missing, so a new PetSound object
        // is made if the old one was destroyed.
        if (!m_sound)
        {
            GameObject sound = new GameObject("PetSound");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SFPetSound>();
            m_sound = sound.GetComponent<SFPetSound>();
        }
        return m_sound;
    }
    public void PlaySound(int index)
    {
        // Cat serves as the loaded flag, so if its resource is missing, Init runs again on every
        // call.
        if (!Cat)
        {
            Init();
        }

        // Indices outside 1 to 6 play nothing.
        switch (index)
        {
            case 1:
                CatSound();
                break;
            case 3:
                PigSound();
                break;
            case 2:
                CNMSound();
                break;
            case 5:
                ATMSound();
                break;
            case 4:
                DSound();
                break;
            case 6:
                MSound();
                break;

        }
    }
    void CatSound()
    {
        audio.pitch = 1.2f;
        audio.clip = Cat;
        audio.Play();

    }
    void PigSound()
    {
        audio.pitch = 1f;
        audio.clip = Pig;
        audio.Play();
    }
    void CNMSound()
    {
        audio.pitch = 1.2f;
        audio.clip = CNM;
        audio.Play();
    }
    void ATMSound()
    {
        audio.pitch = 1f;
        audio.clip = ATM;
        audio.Play();
    }
    void DSound()
    {
        audio.pitch = 1f;
        audio.clip = D;
        audio.Play();
    }
    void MSound()
    {
        audio.pitch = 1f;
        audio.clip = M;
        audio.Play();
    }
}
