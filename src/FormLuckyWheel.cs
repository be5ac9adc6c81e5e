/*
 * Runs the lucky wheel popup. Open slides the spin animation in and shows the tab cover image. For
 * 0.7 s it also blocks clicks on the home form, and then a coroutine restores both. While a spin
 * runs, IsPlaying keeps a flag set and the cover shown, and CloseWheel will not close the wheel
 * until the flag clears and the form is fully visible. Reward turns a wheel slot id into a
 * currency or level grant, and copies some grants into MissionVIP counters.
 */
using UnityEngine;
using System.Collections;

public class FormLuckyWheel : FormBase
{
	public bool isPlaying;
	public GEAnimSpin animSpin;
	public override void Open ()
	{
		UIManager.instance.formHome.cgForm.blocksRaycasts = false;
		UIManager.instance.img_HideTabs.gameObject.SetActive (true);
		animSpin.MoveIn ();
		base.Open ();
		StartCoroutine (DelayOpenblockform ());
	}

	IEnumerator DelayOpenblockform ()
	{
		yield return new WaitForSeconds (0.7f);
		UIManager.instance.formHome.cgForm.blocksRaycasts = true;
		UIManager.instance.img_HideTabs.gameObject.SetActive (false);
	}

	public override void Close ()
	{
		animSpin.MoveOut ();
		base.Close ();
	}

	public void CloseWheel ()
	{
		// Alpha must be exactly 1, so a click during the fade in or fade out is ignored.
		if (!isPlaying && cgForm.alpha == 1) {
			Close ();
			UIManager.instance.PlaySoundClick ();
			UIManager.instance.formHome.Open ();
		}
	}

	public void CloseWheelDone ()
	{
		// The cover is active while a spin plays or during the opening delay, and going back a tab
		// only happens when neither is the case.
		if (!UIManager.instance.img_HideTabs.gameObject.activeInHierarchy) {
			UIManager.instance.formTab.OnClickBack ();
		}
	}

	public void WatchToSpin ()
	{
		CC_Interface.Current.ShowVideoAd (1);
	}

	public void IsPlaying (bool isPlay)
	{
		isPlaying = isPlay;
		if (isPlaying) {
			UIManager.instance.img_HideTabs.gameObject.SetActive (true);
		} else {
			UIManager.instance.img_HideTabs.gameObject.SetActive (false);
		}
	}

	public void Reward (int id)
	{
		// Ids outside 0 to 7 grant nothing.
		switch (id) {
		
		case 0:
			ConfigManager.instance.LvChar += 1;
			MissionVIP.instance.OpenSSJGoku += 1;
			break;
		case 1:
			UIManager.instance.formcoins.AddRemoveAdsWeek ();
			break;
		case 2:
			ConfigManager.instance.Gold += 200;
			MissionVIP.instance.CoinEarn += 200;
			break;
		case 3:
			ConfigManager.instance.Beans += 1;
			break;
		case 4:
			ConfigManager.instance.LvChar += 2;
			MissionVIP.instance.OpenSSJGoku += 2;
			break;
		case 5:
			ConfigManager.instance.Gem += 2;
			break;
		case 6:
			ConfigManager.instance.Gem += 1;
			break;
		case 7:
			ConfigManager.instance.Gold += 500;
			MissionVIP.instance.CoinEarn += 500;
			break;
		}
	}
}
