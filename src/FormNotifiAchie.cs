using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievement popup. It closes itself 4 s after opening.
/// </summary>
public class FormNotifiAchie : FormBase
{
	public Text txt_des;
	public GameObject obj_Effect;

	[HideInInspector]
	public AchievementData achieData;

	public GEAnim geAnim;

	[HideInInspector]
	public AchievementFactory achievementFactory = new AchievementFactory ();

	private void Start ()
	{
		achieData = GameObject.Find ("AchievementManager").GetComponent<AchievementData> ();
	}

	public override void Open ()
	{
		base.Open ();
		obj_Effect.SetActive (true);
		geAnim.MoveIn (eGUIMove.SelfAndChildren);
		// Each Open starts a new timer, so two opens in a row give two Close calls.
		StartCoroutine (IEClosePopup (4f));
	}

	IEnumerator IEClosePopup (float t)
	{
		yield return new WaitForSeconds (t);
		Close ();
	}

	public override void Close ()
	{
		geAnim.MoveOut (eGUIMove.SelfAndChildren);
		obj_Effect.SetActive (false);
		base.Close ();
	}
}
