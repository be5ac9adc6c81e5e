using UnityEngine;

namespace Core.Model
{
    /// <summary>
    /// Plays a sound only while sound is on (UIManager.isSound copies the setting here).
    /// </summary>
    public static class SoundManager
    {
        public static bool isSound = true;

        public static void PlaySound(AudioSource source)
        {
            if (isSound)
            {
                source.Play();
            }
        }
    }
}
