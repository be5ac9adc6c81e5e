/*
 * Drives the battle HUD. Start subscribes to three notifications, and each one restarts a
 * coroutine that steps the player health, player mana or enemy health bar toward the current ratio
 * read from GameView. Every step moves fillAmount by 0.015 and then waits 0.01 s. Because each
 * wait lasts at least one frame, the real speed depends on frame rate. Start also shows VIP badges
 * and the hero avatar. ShowNotEnoughMana shows the warning and may open a tutorial once, with
 * progress tracked in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FormInfor : cfxNotificationIntegratedReceiver {
	private int _currentHealthpl;
	private int _currentHealthEn;
	private int _currentManaPl;
	public Image img_HealthPL;
	public Image img_HealthEn;
	public Image img_ManaPL;
	public Image img_ManaEn;

	public Image avt_Chars;
	public Text countBoss;
	public Text nameChar;

	public GameObject obj_hitCombo;
	public Animator animHitCombo;
	public Text txt_countHitCombo;

	public GameObject ObjNotMana;

	//status add mana,Health
	public bool isAddHealthMana;

	//status dec Health,mana
	public bool isDecHealthMana;
	bool isDecHealPL;
	bool isDecManaPL;

	public Sprite[] sprs_Goku;
	public Sprite[] sprs_Vegeta;

	public GameObject[] lstImgVips;
	public GameView _gameView;
	ConfigManager configManager;
	Coroutine healthPL, manaPL, healthEn;
	/// <summary>
	/// Stopping the bar's running coroutine before starting a new one keeps two animations from
	/// stepping the same bar in opposite directions.
	/// </summary>
	public override void OnNotification(string notificationName) {
		if (notificationName == "changehealth") {
			if (healthPL != null) {
				StopCoroutine(healthPL);
			}
			healthPL = StartCoroutine(CheckHealthPL());
		}

		if (notificationName == "changemana") {
			if (manaPL != null) {
				StopCoroutine(manaPL);
			}
			manaPL = StartCoroutine(IECheckManaPlayer());
		}
		if (notificationName == "changehealthEnemy") {
			if (healthEn != null) {
				StopCoroutine(healthEn);
			}
			healthEn = StartCoroutine(CheckHealthEnemy());
		}
		base.OnNotification(notificationName);
	}

	/// <summary>
	/// Singletons are cached here so Start and the coroutines can use them; a _gameView assigned in
	/// the inspector is kept.
	/// </summary>
	void Awake() {
		if (_gameView == null) {
			_gameView = GameView.instance;
		}
		if(configManager == null) {
			configManager = ConfigManager.instance;
		}
	}

	// Use this for initialization
	void Start() {
		subscribeTo ("changehealth");
		subscribeTo ("changemana");
		subscribeTo ("changehealthEnemy");
		// Turns on the first Vip badges: Vip 2 shows lstImgVips[0] and [1]. The array needs at
		// least Vip entries.
		for(int i = 0; i < configManager.Vip; i++) {
			lstImgVips [i].SetActive (true);
		}
		// IndexHero 3 and any other value keep the avatar sprite already set.
		switch (configManager.IndexHero) {
		case 1:
			avt_Chars.overrideSprite = sprs_Goku [0];
			break;
		case 2:
			avt_Chars.overrideSprite = sprs_Vegeta [0];
			break;
		case 3:
			break;
		}

		// Both player bars start empty so IEStartShow can fill them up.
		img_HealthPL.fillAmount = 0;
		img_ManaPL.fillAmount = 0;
	}

	/// <summary>
	/// Raises both bars together until neither is below its ratio, and each step raises any bar
	/// still under 1. A bar filling from 0 to full takes about 67 steps. After that,
	/// isAddHealthMana is set, and the trailing wait of t only delays the end of the coroutine.
	/// </summary>
	public IEnumerator IEStartShow(float t) {
		while (img_HealthPL.fillAmount < (_gameView.Health / _gameView.MaxHealth) || img_ManaPL.fillAmount < (_gameView.Mana / _gameView.MaxManaPL)) {
			if (img_HealthPL.fillAmount < 1f) {
				img_HealthPL.fillAmount += 0.015f;
			}
			if (img_ManaPL.fillAmount < 1f) {
				img_ManaPL.fillAmount += 0.015f;
			}

			yield return new WaitForSeconds(0.01f);
		}
		isAddHealthMana = true;
		yield return new WaitForSeconds(t);
	}

	IEnumerator IECheckManaPlayer() {
		// The direction is chosen once at the start. A bar at 0.2 moving to 0.5 takes about 20
		// steps and can overshoot the target by up to 0.015.
		if (img_ManaPL.fillAmount < (_gameView.Mana / _gameView.MaxManaPL)) {
			while (img_ManaPL.fillAmount < (_gameView.Mana / _gameView.MaxManaPL)) {
				img_ManaPL.fillAmount += 0.015f;

				yield return new WaitForSeconds(0.01f);
			}
		} else {
			while (img_ManaPL.fillAmount > (_gameView.Mana / _gameView.MaxManaPL)) {
				img_ManaPL.fillAmount -= 0.015f;
				yield return new WaitForSeconds(0.01f);
			}
		}
	}

	IEnumerator CheckHealthPL() {
		if (img_HealthPL.fillAmount > (_gameView.Health / _gameView.MaxHealth)) {
			while (img_HealthPL.fillAmount > ((_gameView.Health * 0.01f) / (_gameView.MaxHealth * 0.01f))) {
				// The greater-than-zero guard stops further decrements, but the loop keeps waiting
				// for as long as the fill stays above the target.
				if (img_HealthPL.fillAmount > 0) {
					img_HealthPL.fillAmount -= 0.015f;
				}
				yield return new WaitForSeconds(0.01f);
			}
		} else {
			while (img_HealthPL.fillAmount < (_gameView.Health / _gameView.MaxHealth)) {
				if (img_HealthPL.fillAmount >= 0) {
					img_HealthPL.fillAmount += 0.015f;
				}
				yield return new WaitForSeconds(0.01f);
			}
		}
	}

	IEnumerator CheckHealthEnemy() {
		if (img_HealthEn.fillAmount > (_gameView.HealthEnemy / _gameView.MaxHealthEnemy)) {
			while (img_HealthEn.fillAmount > (_gameView.HealthEnemy / _gameView.MaxHealthEnemy)) {
				if (img_HealthEn.fillAmount > 0) {
					img_HealthEn.fillAmount -= 0.015f;
				}
				yield return new WaitForSeconds(0.01f);
			}
		} else {
			while (img_HealthEn.fillAmount < (_gameView.HealthEnemy / _gameView.MaxHealthEnemy)) {
				if (img_HealthEn.fillAmount >= 0) {
					img_HealthEn.fillAmount += 0.015f;
				}
				yield return new WaitForSeconds(0.01f);
			}
		}
	}

	/// <summary>
	/// The melee tutorial is marked as seen only when an enemy is alive, so with no enemy alive it
	/// is retried on the next call. The transform tutorial needs that first mark, a live enemy, a
	/// game that has not ended and no won match. isChangeMap is set before either form opens.
	/// </summary>
	public void ShowNotEnoughMana() {
		if (!ObjNotMana.activeInHierarchy) {
			ObjNotMana.SetActive (true);	
		}

		if (PlayerPrefs.GetInt ("tutorial_atkmelee", 0) != 1) {
				if (_gameView.HealthEnemy > 0) {
				_gameView.gameManager.formTutorials.indexVideo = 0;
				_gameView.isChangeMap = true;
				_gameView.gameManager.formTutorials.Open();
				PlayerPrefs.SetInt ("tutorial_atkmelee", 1);
			}
		}else if(PlayerPrefs.GetInt("tutorial_atkmelee", 0) == 1 && _gameView.HealthEnemy > 0 && PlayerPrefs.GetInt("tutorial_trans", 0) == 0 && !_gameView.gameManager.isEndGame && MissionVIP.instance.MatchWin < 1) {
			_gameView.isChangeMap = true;
			_gameView.gameManager.formTuts.idTut = 0;
			_gameView.gameManager.formTuts.Open ();
			PlayerPrefs.SetInt ("tutorial_trans", 1);
		}
	}
}
