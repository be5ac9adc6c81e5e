using UnityEngine;

/// <summary>
/// The screen effect of a special hit on the last wave: shown by OnStartEff, hidden by
/// OnCompleteEff a second later (or at once on a reborn).
/// </summary>
public class EventAnimator : MonoBehaviour
{
	public GameObject obj_Eff;

	public void OnStartEff()
	{
		obj_Eff.SetActive(true);
		CancelInvoke("OnCompleteEff");
		Invoke("OnCompleteEff", 1f);
	}

	public void OnCompleteEff()
	{
		obj_Eff.SetActive(false);
	}
}
