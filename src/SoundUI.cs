using Core.Model;
using UnityEngine;

namespace DragonWarrior2.Sound
{
	/// <summary>
	/// The fight's UI sounds, played while sound is on.
	/// </summary>
	public class SoundUI : MonoBehaviour
	{
		public AudioSource audioSource;
		public AudioClip[] lstSoundUi;

		public void PlayListSoundUi(int i)
		{
			audioSource.clip = lstSoundUi[i];
			SoundManager.PlaySound(audioSource);
		}
	}
}
