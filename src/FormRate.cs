/*
 * Rate prompt. RateIt plays the click sound, opens the store page, records "rated" in PlayerPrefs,
 * adds 3000 gold and closes. The close button only plays the sound and closes.
 */
using UnityEngine;

public class FormRate : FormBase {

	public override void Open () {
		base.Open ();
	}

	public override void Close () {
		base.Close ();
	}
	public void RateIt() {
		GameManager.instance.soundUI.PlayListSoundUi (2);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.dragonherobattle");
		PlayerPrefs.SetInt ("rated", 1);
		ConfigManager.instance.Gold += 3000;
		Close ();
	}
	public void btnCloseClick() {
		GameManager.instance.soundUI.PlayListSoundUi (2);
		Close ();
	}
}
