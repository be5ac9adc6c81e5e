/*
 * Drives the menu scene through one instance reached as UIManager.instance, which holds every menu
 * form and switches screens by opening one form and closing whichever others report being open.
 * Start restores the saved sound and music switches through their setters, then after one second
 * OpenGame picks the first screen from the load index left by LoadSceneManager. Many Open methods
 * stamp two numbers on the target form, currentTabIndex and _selectedTabIndex, and the values line
 * up with the forms involved: home 1, coins 2, shop 3, free coins 4. Close handlers ignore clicks
 * while a form's canvas group alpha is not exactly 1.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using DG.Tweening;
using I2.MiniGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIManager : MonoBehaviour
{
	public TextBase textBase;
	[HideInInspector]
	public int idMusic = 1;
	/// <summary>
	/// Assigned in Awake; if several UIManagers exist, other code reaches the last one to wake.
	/// </summary>
	public static UIManager instance;
	public FormShopHeroes formShop;
	public FormHome formHome;
	public FormCoins formcoins;
	public FormFreeCoins formFreeCoins;
	public FormAchievement formAchievement;
	public FormLuckyWheel formluckyWheel;
	public FormStoryPlay formStoryPlay;
	public FormBuySales formBuySales;
	public FormLeaderBoard formLeaderBoard;
	public FormLoading formLoading;
	public FormVIP formVip;
	public FormLoadingGame formLoadingGame;
	public FormCheat formCheat;
	public FormTut formTut;
	public FormTab formTab;
	public FormMenu formMenu;
	public FormGuide formGuide;
	public PopupRemoveDown popupRemoveDown;
	public FormDailyReward formDailyReward;
	public Animator animPnSetting;
	public GameObject obj_PageNews;
	public GameObject img_light;
	public GameObject obj_panelIAP;
	public AudioSource audioClick;
	public AudioSource audioMusic;
	public bool _isSound;
	public bool _isMusic;
	public Sprite[] spriMusic;
	public Sprite[] spriSound;
	public AudioClip[] audioClips;
	public TimeDaily timeDailyGift;
	public int indexCheat;
	public Image img_HideTabs;
	[HideInInspector]
	public int indexChangeSound;

	public bool isHackBuyIAP;
	public MiniGame_Controller miniController;
	public Button btnSound;
	public Button btnMusic;

	/// <summary>
	/// The setter keeps four things in step: the field, the button sprite (spriSound[0] when off,
	/// [1] when on), the saved preference, and SoundManager.isSound, which is read back from
	/// DataManager rather than copied from value.
	/// </summary>
	public bool isSound
	{
		get
		{
			return this._isSound;
		}
		set
		{
			this._isSound = value;
			this.btnSound.GetComponent<Image>().overrideSprite = (((!this.isSound) ? this.spriSound[0] : this.spriSound[1]));
			DataManager.SaveSound(this.isSound);
			SoundManager.isSound = DataManager.IsSound();
		}
	}

	/// <summary>
	/// Turning music off fades the volume to 0 over one second and pauses only when that fade ends,
	/// and only if something was playing; turning it on fades the volume to 0.5 over half a second
	/// and calls Play only after that fade completes.
	/// </summary>
	public bool isMusic
	{
		get
		{
			return this._isMusic;
		}
		set
		{
			this._isMusic = value;
			this.btnMusic.GetComponent<Image>().overrideSprite = (((!this.isMusic) ? this.spriMusic[0] : this.spriMusic[1]));
			DataManager.SaveMusic(this.isMusic);
			// A fade still running is stopped, so its end cannot undo this change.
			this.audioMusic.DOKill();
			if (!this.isMusic)
			{
				if (this.audioMusic.isPlaying)
				{
					this.audioMusic.DOFade(0f, 1f).SetEase(Ease.Linear).OnComplete(delegate
					{
						this.audioMusic.Pause();
					});
				}
			}
			else
			{
				this.audioMusic.DOFade(0.5f, 0.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					this.audioMusic.Play();
				});
			}
		}
	}

	private void Awake()
	{
		UIManager.instance = this;
	}

	/// <summary>
	/// Going through the setters rather than the fields is what updates the button sprites and
	/// starts the music fade at launch; it also writes the same values back to storage. The setters
	/// dereference btnSound, btnMusic, the sprite arrays and audioMusic, so these must be assigned
	/// before Start.
	/// </summary>
	private void Start()
	{
		this.isSound = DataManager.IsSound();
		this.isMusic = DataManager.GetMusic();
		EventListener.AddEvent(this.btnSound.onClick, new UnityEngine.Events.UnityAction(this.OnClickSound));
		EventListener.AddEvent(this.btnMusic.onClick, new UnityEngine.Events.UnityAction(this.OnClickMusic));
		this.formVip.LoadData(true);
		// OpenGame is looked up by name after one second, so renaming the method breaks this call
		// without a compile error.
		base.Invoke("OpenGame", 1f);
	}

	private void OpenGame()
	{
		this.formLoadingGame.Close();
		// Without a LoadSceneManager.current, index 3 is used and only the main menu opens; an
		// index outside 0 to 3 opens no form, though the news check below still runs.
		int indexLoad = 3;
		if (LoadSceneManager.current != null)
		{
			indexLoad = LoadSceneManager.current.indexLoad;
		}
		switch (indexLoad)
		{
		// Index 0 opens home with currentTabIndex 1 and _selectedTabIndex 0 on map menu 0; 1 opens
		// the hero shop and 2 story mode, both on map menu 1.
		case 0:
			this.formTab.Open();
			ConfigManager.instance.SetMapMenu(0);
			this.formHome.currentTabIndex = 1;
			this.formHome._selectedTabIndex = 0;
			this.formHome.Open();
			break;
		case 1:
			this.formTab.Open();
			ConfigManager.instance.SetMapMenu(1);
			this.OpenFormShopHeroes();
			break;
		case 2:
			this.formTab.Open();
			ConfigManager.instance.SetMapMenu(1);
			this.OpenStoryMode();
			break;
		case 3:
			this.formMenu.Open();
			break;
		}
		// The news page shows once: the flag is set to 1 right after, so later launches skip it.
		if (PlayerPrefs.GetInt("page_news_ver2.7", 0) != 1)
		{
			this.obj_PageNews.SetActive(true);
			PlayerPrefs.SetInt("page_news_ver2.7", 1);
		}
	}

	/// <summary>
	/// The shop gets currentTabIndex 3 and _selectedTabIndex 1 no matter which form called this;
	/// home, story and coins forms are closed only if they report being open.
	/// </summary>
	public void OpenFormShopHeroes()
	{
		this.PlaySoundClick();
		this.formShop.indexHero = ConfigManager.instance.IndexHero;
		this.formShop.currentTabIndex = 3;
		this.formShop._selectedTabIndex = 1;
		this.formShop.Open();
		if (this.formHome.isOpened)
		{
			this.formHome.Close();
		}
		if (this.formStoryPlay.isOpened)
		{
			this.formStoryPlay.Close();
		}
		if (this.formcoins.isOpened)
		{
			this.formcoins.Close();
		}
	}

	/// <summary>
	/// Acts only when the coins form is fully shown, so clicks during its fade in or out do
	/// nothing.
	/// </summary>
	public void OpenShopInFormCoins()
	{
		if (this.formcoins.cgForm.alpha == 1f)
		{
			this.OpenFormShopHeroes();
		}
	}

	public void CloseFormShopHeroeS()
	{
		// Close runs after currentTabIndex takes the _selectedTabIndex value; for a shop opened by
		// OpenFormShopHeroes that value is 1.
		this.formShop.currentTabIndex = this.formShop._selectedTabIndex;
		this.formShop.Close();
	}

	public void OpenSettingGame()
	{
		this.PlaySoundClick();
		this.formHome.img_FakeBack.gameObject.SetActive(true);
		this.formHome.pn_runSetting.SetActive(true);
	}

	/// <summary>
	/// _selectedTabIndex becomes 4 when free coins was open and 1 when home was open; if both were
	/// open the home check runs second and 1 wins, and if neither, the previous value stays. The
	/// wheel opens only if it is not already open.
	/// </summary>
	public void OpenLuckyWheel()
	{
		this.PlaySoundClick();
		if (this.formFreeCoins.isOpened)
		{
			this.formluckyWheel._selectedTabIndex = 4;
			this.formFreeCoins.Close();
		}
		if (this.formHome.isOpened)
		{
			this.formluckyWheel._selectedTabIndex = 1;
		}
		if (!this.formluckyWheel.isOpened)
		{
			this.formluckyWheel.currentTabIndex = 9;
			this.formluckyWheel.Open();
		}
	}

	public void OnClickSound()
	{
		this.PlaySoundClick();
		this.isSound = !this.isSound;
	}

	public void OnClickMusic()
	{
		this.PlaySoundClick();
		this.isMusic = !this.isMusic;
	}

	public void OpenLoadingScene()
	{
		this.formLoading.Open();
		this.PlaySoundClick();
		this.formStoryPlay.popupLevel.Close();
		this.formStoryPlay.Close();
	}

	/// <summary>
	/// formShop.isOpened is read to choose _selectedTabIndex (3 from the shop, 1 otherwise) before
	/// the shop is closed at the end; closing it earlier would always give 1. Home is closed
	/// without an isOpened check.
	/// </summary>
	public void OpenShopCoins()
	{
		this.PlaySoundClick();
		this.formcoins.currentTabIndex = 2;
		if (this.formShop.isOpened)
		{
			this.formcoins._selectedTabIndex = 3;
		}
		else
		{
			this.formcoins._selectedTabIndex = 1;
		}
		this.formcoins.Open();
		ConfigManager.instance.SetMapMenu(0);
		this.formHome.Close();
		if (this.formShop.isOpened)
		{
			this.formShop.Close();
		}
	}

	/// <summary>
	/// Back is ignored, with no click sound, while free coins or the shop is open but
	/// mid-transition; otherwise both are closed, the light image that OpenFreeCoins shows is
	/// hidden, and home opens.
	/// </summary>
	public void BackMain()
	{
		if (this.formFreeCoins.isOpened && this.formFreeCoins.cgForm.alpha != 1f)
		{
			return;
		}
		if (this.formShop.isOpened && this.formShop.cgForm.alpha != 1f)
		{
			return;
		}
		this.PlaySoundClick();
		ConfigManager.instance.SetMapMenu(0);
		if (this.formFreeCoins.isOpened)
		{
			this.formFreeCoins.Close();
		}
		if (this.formShop.isOpened)
		{
			this.formShop.Close();
		}
		this.img_light.SetActive(false);
		this.formHome.Open();
	}

	public void OnClickAchievement()
	{
		this.PlaySoundClick();
		// The achievement form does not open while the lucky wheel is open.
		if (!this.formluckyWheel.isOpened)
		{
			this.formAchievement.currentTabIndex = 8;
			this.formAchievement.Open();
		}
	}

	public void ClosePopupArchivement()
	{
		// Same alpha guard as BackMain: a half-faded form cannot be closed.
		if (this.formAchievement.cgForm.alpha != 1f)
		{
			return;
		}
		this.PlaySoundClick();
		this.formAchievement.Close();
		this.formHome.Open();
	}

	/// <summary>
	/// The first open form in the order home, shop, coins, free coins sets _selectedTabIndex (1, 3,
	/// 2, 4); if none is open, the previous value is kept.
	/// </summary>
	public void OpenVipPanel()
	{
		this.PlaySoundClick();
		if (this.formHome.isOpened)
		{
			this.formVip._selectedTabIndex = 1;
		}
		else if (this.formShop.isOpened)
		{
			this.formVip._selectedTabIndex = 3;
		}
		else if (this.formcoins.isOpened)
		{
			this.formVip._selectedTabIndex = 2;
		}
		else if (this.formFreeCoins.isOpened)
		{
			this.formVip._selectedTabIndex = 4;
		}
		if (!this.formVip.isOpened)
		{
			this.formVip.currentTabIndex = 6;
			this.formVip.Open();
		}
	}

	/// <summary>
	/// Closing always returns to home, whichever form the panel was opened from; CloseDailyReward
	/// does the same.
	/// </summary>
	public void CloseVipPanel()
	{
		if (this.formVip.cgForm.alpha != 1f)
		{
			return;
		}
		this.PlaySoundClick();
		this.formVip.Close();
		this.formHome.Open();
	}

	public void OpenDailyReward()
	{
		this.PlaySoundClick();
		if (!this.formDailyReward.isOpened)
		{
			this.formDailyReward.currentTabIndex = 7;
			this.formDailyReward.Open();
		}
	}

	public void CloseDailyReward()
	{
		if (this.formDailyReward.cgForm.alpha != 1f)
		{
			return;
		}
		this.PlaySoundClick();
		this.formDailyReward.Close();
		this.formHome.Open();
	}

	/// <summary>
	/// The chapter is the hero index minus one, and the saved level keys are the UIConstant
	/// prefixes with the chapter number appended: IndexHero 2 gives chapter 1 and keys levelCurrent
	/// + "1" and levelPre + "1"; a missing key gives 0.
	/// </summary>
	public void OpenStoryMode()
	{
		this.PlaySoundClick();
		ConfigManager configManager = ConfigManager.instance;
		configManager.ChapterCurrent = configManager.IndexHero - 1;
		configManager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + configManager.ChapterCurrent, 0);
		configManager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + configManager.ChapterCurrent, 0);
		// Hero 2 without UnlockTransform equal to 1 falls back to hero 1: chapter 0, its character
		// data reloaded by GetDataChar, and both levels read again for chapter 0.
		if (configManager.IndexHero == 2 && configManager.UnlockTransform != 1)
		{
			configManager.IndexHero = 1;
			configManager.ChapterCurrent = configManager.IndexHero - 1;
			configManager.GetDataChar();
			configManager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + configManager.ChapterCurrent, 0);
			configManager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + configManager.ChapterCurrent, 0);
		}
		this.formStoryPlay.Open();
		if (this.formHome.isOpened)
		{
			this.formHome.Close();
		}
	}

	/// <summary>
	/// Only ids 1 and 2 do anything. Selecting a hero stops raycasts on the home form, and
	/// DelayOpenblockform restores them after 0.7 seconds, so home buttons cannot be pressed again
	/// during the switch.
	/// </summary>
	public void OpenStorySingle(int id)
	{
		ConfigManager configManager = ConfigManager.instance;
		if (id == 1)
		{
			configManager.IndexHero = 1;
			configManager.ChapterCurrent = 0;
			this.formHome.cgForm.blocksRaycasts = false;
			configManager.UnlockTransform = DataManager.GetUnlockTransform(1);
			configManager.LvChar = DataManager.GetLevelCharacter(1);
			// The chosen hero button gets sprite index 1 on child 0 and shows children 1 and 3;
			// the other hero button gets sprite index 0.
			this.formHome.btn_Goku.transform.GetChild(0).GetComponent<Image>().overrideSprite = this.formHome.lst_ImgSelectGoku[1];
			this.formHome.btn_Goku.transform.GetChild(1).gameObject.SetActive(true);
			this.formHome.btn_Goku.transform.GetChild(3).gameObject.SetActive(true);
			int unlockTransform = DataManager.GetUnlockTransform(2);
			// Both branches give btn_Vegeta sprite index 0; they differ only in child 6, which is
			// shown only while hero 2 is locked.
			if (unlockTransform == 1)
			{
				this.formHome.btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = this.formHome.lst_ImgSelectVegeta[0];
				this.formHome.btn_Vegeta.transform.GetChild(6).gameObject.SetActive(false);
			}
			else
			{
				this.formHome.btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = this.formHome.lst_ImgSelectVegeta[0];
				this.formHome.btn_Vegeta.transform.GetChild(6).gameObject.SetActive(true);
			}
			if (this.formHome.isOpened)
			{
				this.formHome.Close();
			}
			ConfigManager.instance.SetMapMenu(1);
			this.formStoryPlay.Open();
			base.StartCoroutine(this.DelayOpenblockform());
		}
		else if (id == 2)
		{
			int unlockTransform2 = DataManager.GetUnlockTransform(2);
			if (unlockTransform2 == 1)
			{
				configManager.IndexHero = 2;
				this.formHome.cgForm.blocksRaycasts = false;
				configManager.ChapterCurrent = 1;
				this.formHome.btn_Vegeta.transform.GetChild(1).gameObject.SetActive(true);
				this.formHome.btn_Vegeta.transform.GetChild(3).gameObject.SetActive(true);
				this.formHome.btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = this.formHome.lst_ImgSelectVegeta[1];
				this.formHome.btn_Goku.transform.GetChild(0).GetComponent<Image>().overrideSprite = this.formHome.lst_ImgSelectGoku[0];
				configManager.UnlockTransform = unlockTransform2;
				configManager.LvChar = DataManager.GetLevelCharacter(2);
				if (this.formHome.isOpened)
				{
					this.formHome.Close();
				}
				ConfigManager.instance.SetMapMenu(1);
				this.formStoryPlay.Open();
				base.StartCoroutine(this.DelayOpenblockform());
			}
			else if (!this.formHome.popup_NotUnlock.activeInHierarchy)
			{
				SoundOnMenu.Instance.PlaySound(SoundOnMenu.Instance.lstSoundUI[6]);
				this.formHome.popup_NotUnlock.SetActive(true);
				base.StartCoroutine(this.DelayCloseInfor(1f));
			}
		}
	}

	/// <summary>
	/// Hides the locked-hero popup after t seconds; OpenStorySingle passes 1.
	/// </summary>
	private IEnumerator DelayCloseInfor(float t)
	{
		yield return new WaitForSeconds(t);
		this.formHome.popup_NotUnlock.SetActive(false);
		yield break;
	}

	private IEnumerator DelayOpenblockform()
	{
		yield return new WaitForSeconds(0.7f);
		this.formHome.cgForm.blocksRaycasts = true;
		yield break;
	}

	public void OpenLeaderBoard()
	{
		this.PlaySoundClick();
		this.formLeaderBoard.Open();
		this.formHome.Close();
	}

	public void PlaySoundClick()
	{
		SoundManager.PlaySound(this.audioClick);
	}

	public void OpenFreeCoins()
	{
		this.PlaySoundClick();
		this.formFreeCoins.Open();
		// img_light is turned on here and off again in BackMain.
		this.img_light.SetActive(true);
		if (this.formHome.isOpened)
		{
			this.formHome.Close();
		}
	}

	public void ShowDialogCoin()
	{
		this.formcoins.popInfor.Open();
	}
}
