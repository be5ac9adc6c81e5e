/*
 * Shows the tutorial text and animation chosen by indexVideo, and reveals the skip button after 2
 * s. Skip restores state for index 0 (player collider on, isChangeMap off) or index 2
 * (isStartGaming). ClosePanel only acts once skip is visible, and Close hides skip again for the
 * next Open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FormTutorial : FormBase {
	public int indexVideo;
	public Text txt_infor;
	public Button btnSkip;
	public Animator anim;
	public override void Open() {
		base.Open ();
		switch (indexVideo) {
		case 0:
			txt_infor.text = "TAP To Perform Melee Attack";
			anim.Play ("tut1");
			break;
		case 1:
			txt_infor.text = "Tap To Buy Transform Heroes";
			anim.Play ("tut2");
			break;
		case 2:
			txt_infor.text = "Tap To Transform Hero";
			anim.Play ("tut3");
			break;
		}
		StartCoroutine (IEDelayShowBtnSkip ());
	}

	IEnumerator IEDelayShowBtnSkip() {
		yield return new WaitForSeconds (2f);
		btnSkip.gameObject.SetActive (true);
	}

	public void Skip() {
		if (indexVideo == 0) {
			GameView.instance.playerView.capsulecoll.enabled = true;
			GameView.instance.isChangeMap = false;
		} else if (indexVideo == 2) {
			GameManager.instance.isStartGaming = true;
		}
		Close ();
	}
	public void ClosePanel() {
		if (btnSkip.gameObject.activeInHierarchy) {
			Skip ();
		}
	}

	public override void Close() {
		btnSkip.gameObject.SetActive (false);
		base.Close ();
	}

}
