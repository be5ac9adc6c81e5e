/*
 * Revive offer with a 10-second countdown that ends the game when it reaches zero. Each Open
 * increments countSave and prices the revive in gems. The video button pauses the countdown
 * through pauseRun. Buying spends gems, stops the countdown and revives the hero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FormSaveMe : FormBase {
	GameManager gameManager;
	ConfigManager configManager;
	public Sprite[] sprBtn;
	public Image img_btnFreeCoin;
	public Text txt_Count;
	public Text txt_costCoins;
	public Text txt_GemYouHave;
	public GameObject txt_NotEnoughCoins;
	public int countSave;
	int gemsReborn;
	public int gold_Add;
	public bool pauseRun;

	int count;
	Coroutine saveMe;


	protected override void Awake () {
		base.Awake ();
	}

	// Use this for initialization
	protected override void Start() {
		base.Start ();
	}
	public override void Open () {		
		base.Open ();
		if (gameManager == null) {
			gameManager = GameManager.instance;
		}
		if(configManager == null) {
			configManager = ConfigManager.instance;
		}

		txt_Count.text = "10";
		// countSave only grows in this class, so it counts every Open over the component's life.
		countSave++;
		// The sprBtn[1] variant marks the first two opens, the same limit BtnWatchVideo uses for
		// offering a video.
		if (countSave < 3) {
			img_btnFreeCoin.overrideSprite = sprBtn [1];
		} else {
			img_btnFreeCoin.overrideSprite = sprBtn [0];
		}
		txt_GemYouHave.text = "You have " + configManager.Gem;
		// The first two opens cost 1 gem, and later opens add gold_Add each time. With gold_Add 5,
		// the third open costs 6 and the fourth costs 11.
		if (countSave > 2) {
			gemsReborn = gemsReborn + gold_Add;
		} else {
			gemsReborn = 1;
		}
		txt_costCoins.text = "-" + gemsReborn;
		saveMe = StartCoroutine (IESaveMe ());
	}

	/// <summary>
	/// Each tick plays a sound, decrements count and waits one second. While pauseRun is set, it
	/// yields one frame without counting.
	/// </summary>
	IEnumerator IESaveMe () {
		count = 10;
		while (count > 0) {
			if (!pauseRun) {
				count--;
				gameManager.soundUI.PlayListSoundUi(3);
				txt_Count.text = count.ToString();
				yield return new WaitForSeconds (1f);
			} else {
				yield return null;
			}
		}
		gameManager.EndGame ();
		Close();
	}

	public void BtnWatchVideo() {
		if (countSave < 3) {
			// A video is only offered when more than 2 seconds remain and a rewarded video is
			// ready; otherwise the tap does nothing.
			if (count > 2) {
				gameManager.soundUI.PlayListSoundUi(2);
				if (GoogleMobileAd.IsRewardedVideoReady) {
					pauseRun = true;

					CC_Interface.Current.ShowVideoAd (2);
				}
			}
		}
	}

	public void BtnBuyReborn() {
		GameManager.instance.soundUI.PlayListSoundUi(2);
		// When gems are short, the warning is shown, the countdown is paused, and the shop opens
		// on tab 1.
		if (configManager.Gem >= gemsReborn) {
			configManager.Gem -= gemsReborn;
			CC_Interface.Current.LogEventCustom ("buyReborn_Usesgem");
			StopCoroutine (saveMe);
			gameManager.UpdateGold();
			gameManager.RebornHero ();
		} else {
			if (!txt_NotEnoughCoins.gameObject.activeInHierarchy) {
				txt_NotEnoughCoins.SetActive (true);
				txt_NotEnoughCoins.GetComponent<Animator> ().Play ("notEnoughCoin");
			}
			pauseRun = true;
			gameManager.formShops.indexOpenTab = 1;
			gameManager.formShops.Open ();
		}
	}
	public override void Close () {
		// A revive closes the form and ends its countdown; while the video plays, pauseRun only
		// holds it.
		StopCoroutine (saveMe);
		base.Close();
	}
}
