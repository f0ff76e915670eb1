using System;
using UnityEngine;

[Serializable]
public class SoundController : MonoBehaviour
{
    public AudioSource ButtonAudioSource;
    public AudioSource photoAudioSource;

    // Menus send "ButtonClick" to their GameSounds object.
    public virtual void ButtonClick()
    {
        ButtonAudioSource.Play();
    }
}
