using Core.Model;
using UnityEngine;

/// <summary>
/// The menu's UI sounds, one source each.
/// </summary>
public class SoundOnMenu : Singleton<SoundOnMenu>
{
    public AudioSource[] lstSoundUI;

    public void PlaySound(AudioSource sound)
    {
        SoundManager.PlaySound(sound);
    }
}
