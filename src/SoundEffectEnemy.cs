using Core.Model;
using UnityEngine;

/// <summary>
/// The bosses' skill and hit sounds, played while sound is on.
/// </summary>
public class SoundEffectEnemy : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip[] lstSound;

	public void PlaySound(int i)
	{
		audioSource.clip = lstSound[i];
		SoundManager.PlaySound(audioSource);
	}
}
