using Core.Model;
using UnityEngine;

/// <summary>
/// The bosses' voices, played while sound is on.
/// </summary>
public class VoiceEnemy : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip[] lstSound;

	public void PlaySound(int i)
	{
		audioSource.clip = lstSound[i];
		SoundManager.PlaySound(audioSource);
	}
}
