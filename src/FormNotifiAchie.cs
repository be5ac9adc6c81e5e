/*
 * Shows an achievement popup. Open starts its effect and animation and closes it 4 s later through
 * a stored coroutine. Start takes the AchievementData component from the scene object named
 * "AchievementManager".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FormNotifiAchie : FormBase
{
	public Text txt_des;
	public GameObject obj_Effect;

	[HideInInspector]
	public AchievementData achieData;

	public GEAnim geAnim;

	[HideInInspector]
	public AchievementFactory achievementFactory = new AchievementFactory ();

	Coroutine closing;

	private void Start ()
	{
		achieData = GameObject.Find ("AchievementManager").GetComponent<AchievementData> ();
	}

	public override void Open ()
	{
		base.Open ();
		obj_Effect.SetActive (true);
		geAnim.MoveIn (eGUIMove.SelfAndChildren);
		// Each Open starts the timer again, so the latest popup stays its full 4 s.
		if (closing != null) {
			StopCoroutine (closing);
		}
		// Keeping the handle is what lets the next Open find and stop the old timer.
		closing = StartCoroutine (IEClosePopup (4f));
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
