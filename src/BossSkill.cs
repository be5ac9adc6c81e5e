using DG.Tweening;
using UnityEngine;

/// <summary>
/// A boss (or pet) skill object: from where it is made it flies to the hero in timeDir seconds,
/// offsetX beside him, and a hit on the hero's collider hurts him by the damage it was handed.
/// </summary>
public class BossSkill : MonoBehaviour, IGetDamages
{
	public float timeDir = 1f;
	[HideInInspector]
	public float offsetX;

	float dame;

	public void GetDame(float dame)
	{
		this.dame = dame;
	}

	void Start()
	{
		Vector3 posTarget = GameView.instance.playerView.capsulecoll.transform.position + new Vector3(offsetX, 0, 0);
		transform.DOMove(posTarget, timeDir).SetEase(Ease.Linear).OnComplete(() =>
		{
			// A miss stays a moment where it landed.
			Destroy(gameObject, 0.2f);
		});
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		PlayerView playerView = GameView.instance.playerView;
		if (coll.collider == playerView.capsulecoll)
		{
			playerView.TakeDamage(dame);
			Destroy(gameObject);
		}
	}
}
