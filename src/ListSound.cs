using Core.Model;
using UnityEngine;

/// <summary>
/// The match's result sounds, one source each.
/// </summary>
public class ListSound : Singleton<ListSound>
{
    public AudioSource[] soundUI;

    public void playSound(AudioSource sound)
    {
        SoundManager.PlaySound(sound);
    }
}
