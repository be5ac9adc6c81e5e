using System.Collections;
using UnityEngine;

/// <summary>
/// On the camera. Shakes it around the place it started from.
/// </summary>
public class CameraShake : MonoBehaviour
{
	// World width the camera shows.
	public static float CAMERA_WIDTH = 20f;

	Vector3 posOrigin;

	void Awake()
	{
		posOrigin = transform.position;
	}

	/// <summary>
	/// Shakes for time real seconds, up to strength * 0.05 units each way (6 gives 0.3).
	/// </summary>
	public void ShakeCamera(float strength, float time)
	{
		StopAllCoroutines();
		StartCoroutine(IEShake(strength * 0.05f, time));
	}

	IEnumerator IEShake(float range, float time)
	{
		while (time > 0)
		{
			transform.position = posOrigin + new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0);
			time -= Time.unscaledDeltaTime;
			yield return null;
		}
		transform.position = posOrigin;
	}
}
