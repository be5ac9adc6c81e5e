/*
 * Runs the hero shop. It shows the selected hero's transform level, cost, power and unlock button
 * state, and sells transform levels for gold. The power, costTranform, levelTransform, indexHero
 * and str_STTBtn setters write the backing field and the matching Text, so assigning a property is
 * what updates the display. SelectHero and SetInforTransform fill these properties from
 * ConfigManager and the per-hero cost arrays. BuyTransform routes to HandlerBuy, which checks that
 * the level is the next one, spends gold, reports the unlock, reveals achievements through
 * FormNotifiAchie and stores the new level. A PlayerPrefs tutorial step (1, then 2) runs through
 * Open and HandlerBuy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Core.Model;
using Spine.Unity;
using DG.Tweening;

public class FormShopHeroes : FormBase
{
	[SerializeField]
	private Image[] lstKhungAvatar;
	[SerializeField]
	private Sprite[] lstSprsKhung;
	[SerializeField]
	private PopupInfor popUpInfor;
	[SerializeField]
	private PopupBuyHeroes popupSucessBuyheroes;
	[SerializeField]
	private FormGuide popupGUide;
	[SerializeField]
	private Text txt_Name;

	[SerializeField]
	private Text txt_Power;
	[SerializeField]
	private Text txt_SSJ;
	[SerializeField]
	private Text txt_costTransform;
	[SerializeField]
	private Text txt_sale;

	[SerializeField]
	private Button btnSale;

	[SerializeField]
	private Button btnUnlock;
	[SerializeField]
	private Button btnHome;

	[SerializeField]
	private Text txt_Unlock;
	[SerializeField]
	private Sprite[] lstSprBtnBuy;
	[SerializeField]
	private Image imgBtnBuy;

	[SerializeField]
	private Image img_Coming;
	public Sprite[] lstSpr_Goku;
	public Sprite[] lstSpr_Vegeta;
	public Sprite[] lstSprComing;
	public RectTransform posGridHero;
	[SerializeField]
	private Sprite[] lstSprHeroComing;
	[SerializeField]
	private FormNotifiAchie formNotifiAchie;

	public int TransformSelected = 0;
	[SerializeField]
	private DOTweenAnimation tweenChar;
	[SerializeField]
	public GameObject[] lstHeroes;
	public lookattest[] lst_Look;
	public  SkeletonGraphic []  lstSkeletonHeroes;


	public string _txtStt;

	[HideInInspector]
	public int _defaultlevel;
	[HideInInspector]
	public int _defaultcostTransform;
	[HideInInspector]
	public int _defaultPower;
	[HideInInspector]
	public int _indexHero;
	/// <summary>
	/// Public backing field; writing it directly skips the txt_SSJ update that the levelTransform
	/// setter does.
	/// </summary>
	public int _levelTransform;
	[HideInInspector]
	public int _costTransform;
	[HideInInspector]
	public int _power;
	/// <summary>
	/// Cost per transform level for hero 1, read at index level minus 1. A zero entry shows as FREE
	/// and gives power 20000.
	/// </summary>
	public int[] lstCostGoku;
	public int[] lstCostVegeta;

	public SScrollView scroll;
	public UnityEngine.UI.Extensions.ScrollPositionController scrollpos;
	public string str_STTBtn {
		get {
			return _txtStt;
		}
		set {
			_txtStt = value;
			txt_Unlock.text = _txtStt;
		}
	}

	public int power {
		get {
			return _power;
		}
		set {
			_power = value;
			txt_Power.text = Core.Util.Utils.ConvertToMoneyString( _power.ToString ());
		}
	}

	public int costTranform {
		get {
			return _costTransform;
		}
		set {
			_costTransform = value;
			// A cost of zero is shown as the word FREE instead of a formatted number.
			if (_costTransform == 0) {
				txt_costTransform.text = "FREE";
			} else {
				txt_costTransform.text = Core.Util.Utils.ConvertToMoneyString( _costTransform.ToString ());
			}

		}
	}

	public int levelTransform {
		get {
			return _levelTransform;
		}
		set {
			_levelTransform = value;
			// SetInforTransform stores 22 for slot 21, so 22 is displayed as 21. Every other level
			// is displayed as itself.
			txt_SSJ.text = _levelTransform == 22 ? "G-SSJ: " + (_levelTransform - 1) : "G-SSJ: " + _levelTransform;
		}
	}

	public int indexHero {
		get {
			return _indexHero;
		}
		set {
			_indexHero = value;
			// Ids other than 1 to 5 leave the previous name text in place.
			switch (_indexHero) {
			case 1:
				txt_Name.text = "Sanku.Z";
				break;
			case 2:
				txt_Name.text = "Geta.Z";
				break;
			case 3:
				txt_Name.text = "NickTenk.Z";
				break;
			case 4:
				txt_Name.text = "Misuto.Z";
				break;
			case 5:
				txt_Name.text = "Nagawa.Z";
				break;
			}

		}
	}

	private ConfigManager configManager;
	private int i;
	private int idHeroDidLoad = 1;

	public GEAnimShopHeroes shopAnim;
	public GameObject obj_Charpanel;


	/// <summary>
	/// Stays 0 until the first non-tutorial Open and becomes 1 after it, so only later opens reset
	/// the scroll view.
	/// </summary>
	public int OpenAgain;
	public int Cellindex;
	public bool isMoveChar;

	void Awake ()
	{
		if (configManager == null) {
			configManager = ConfigManager.instance;
		}
	}

	public override void Open ()
	{
		if (SetAspectRatio.current.indexScreen == 6) {
			// adjust position lst hero
			posGridHero.anchoredPosition = new Vector2 (210, posGridHero.anchoredPosition.y);
		}
		base.Open ();
		// The home button is disabled right after opening and turned back on 1 s later by
		// DisableButtonForSeconds.
		StartCoroutine (DisableButtonForSeconds (btnHome.gameObject, 1f));

		// Every open starts at level 1; only the tutorial branch below raises it to 2.
		levelTransform = 1;
		shopAnim.MoveIn ();

		if (CC_Interface.Current.saleEnable == 1) {
			btnSale.gameObject.SetActive (true);
			txt_sale.text = CC_Interface.Current.propo_sale + "%";
		}

		indexHero = configManager.IndexHero;
		power = 10000;
		_defaultPower = 10000;
		obj_Charpanel.SetActive (true);


		// The panel's first child is turned to 0° y for hero 1 and to 72° for hero 2. Only hero 1
		// also takes its cost from the first array entry here.
		if (indexHero == 1) {
			obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 0, 0);
			GameObject charGoku = obj_Charpanel.transform.GetChild (0).GetChild (1).gameObject;
			lookattest look_goku = charGoku.GetComponent<lookattest> ();
			look_goku.skeletonAnim.gameObject.SetActive (true);
			look_goku.skeletonAnim_2.gameObject.SetActive (false);
			look_goku.avt.gameObject.SetActive (false);
			costTranform = lstCostGoku [0];
		} else if (indexHero == 2) {
			obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 72, 0);
			GameObject charVegeta = obj_Charpanel.transform.GetChild (0).GetChild (2).gameObject;
			lookattest look_vegeta = charVegeta.GetComponent<lookattest> ();
			look_vegeta.skeletonAnim.gameObject.SetActive (true);
			look_vegeta.avt.gameObject.SetActive (false);
		}
		// If hero 2 has its transform unlocked but is at level 0, it is raised to level 1 before
		// the tutorial checks.
		if (DataManager.GetLevelCharacter (2) == 0 && DataManager.GetUnlockTransform (2) == 1) {
			DataManager.SetLevelCharacter (2, 1);
		}
		// At tutorial step 1 with hero 1 at LvChar 0, the tutorial is marked done, so the guided
		// branch below only runs when LvChar is below 2 but not 0.
		if (PlayerPrefs.GetInt ("tutorial_buyheroes", 0) == 1 && configManager.IndexHero == 1 && configManager.LvChar == 0) {
			PlayerPrefs.SetInt ("tutorial_buyheroes", 2);
		}

		// The guided buy scrolls to cell 3, selects level 2, blocks the tab bar and opens tutorial
		// 2. HandlerBuy unblocks the tab bar once the level is bought.
		if (PlayerPrefs.GetInt ("tutorial_buyheroes", 0) == 1 && configManager.IndexHero == 1 && configManager.LvChar < 2 && configManager.Gold >= 2000) {
			scroll.GoToIndex (3);
			levelTransform = 2;
			UIManager.instance.formTab.cgForm.blocksRaycasts = false;

			this.SetInforTransform (2);
			UIManager.instance.formTut.idTut = 2;
			UIManager.instance.formTut.Open ();
		} else {

			if (OpenAgain == 1) {
				scroll.ResetOn ();
			}
			if (OpenAgain == 0) {
				
				OpenAgain = 1;
			}
		}
		idHeroDidLoad = configManager.IndexHero;
		configManager.SetMapMenu(1);
		// UnlockTransform 1 shows ACTIVED with sprite 1; any other value shows UNLOCK with sprite
		// 0.
		str_STTBtn = configManager.UnlockTransform == 1 ? "ACTIVED" : "UNLOCK";
		imgBtnBuy.overrideSprite = (configManager.UnlockTransform == 1) ? lstSprBtnBuy [1] : lstSprBtnBuy [0];
	}

	public void OpenShop ()
	{
		UIManager.instance.PlaySoundClick ();
		UIManager.instance.OpenShopCoins ();
		Close ();
	}

	public void BuyTransform ()
	{
		// Heroes above 2 get the coming-soon notice. Hero 2 without UnlockTransform gets a notice
		// instead of a purchase.
		if (indexHero <= 2) {
			if (configManager.UnlockTransform != 1 && configManager.IndexHero == 2) {
				popUpInfor.Open ();
				popUpInfor.strInfor = UIConstant.GlobalData.NotifiKillVegetaFirst;
			} else {
				// fakeCount is 2 when UnlockTransform is 1 and 1 otherwise; it moves which level
				// HandlerBuy treats as the next one.
				HandlerBuy ((configManager.UnlockTransform == 1) ? 2 : 1);
			}
		} else {
			popUpInfor.Open ();
			popUpInfor.strInfor = UIConstant.GlobalData.comingSoon;
		}
	}

	IEnumerator DisableButtonForSeconds (GameObject GO, float DisableTime)
	{
		
		GEAnimSystem.Instance.EnableButton (GO.transform, false);
		yield return new WaitForSeconds (DisableTime);
		GEAnimSystem.Instance.EnableButton (GO.transform, true);
	}

	/// <summary>
	/// Only levelTransform equal to LvChar plus fakeCount can be bought. Example: fakeCount 2 and
	/// LvChar 3 allow level 5, and afterwards LvChar = 5 - 1 = 4. With fakeCount 1, LvChar 3 buys
	/// level 4 and stores 4. Either way LvChar rises by one.
	/// </summary>
	public void HandlerBuy (int fakeCount)
	{
		AchievementFactory achievementFactory = new AchievementFactory ();
		AchievementData achieData = AchievementData.instance;
		if (levelTransform == (configManager.LvChar + fakeCount)) {
			if (configManager.Gold >= costTranform) {
				configManager.Gold -= costTranform;
				UIManager.instance.PlaySoundClick ();


				// The first purchase made while the tutorial is not at step 2 marks it done, lets
				// the tab bar and this form take clicks again, and closes the tutorial.
				if (PlayerPrefs.GetInt ("tutorial_buyheroes", 0) != 2) {
					PlayerPrefs.SetInt ("tutorial_buyheroes", 2);
					UIManager.instance.formTab.idTab = 3;
					UIManager.instance.formTab.tab_Prev = 1;
					UIManager.instance.formTab.cgForm.blocksRaycasts = true;
					if (cgForm.blocksRaycasts == false) {
						cgForm.blocksRaycasts = true;
					}
					UIManager.instance.formTut.Close ();
				}

				// Any purchase reveals achievement 1 for hero 1 (6 for hero 2). Levels 5, 10, 15
				// and 20 also reveal 2 to 5 (7 to 10). Each reveal reopens the popup, which
				// restarts its timer and replaces its text, so when two reveals happen together
				// the later text is the one shown.
				if (configManager.IndexHero == 1) {
					CC_Interface.Current.UnlockTransform (levelTransform, configManager.IndexHero);
					if (achieData.lst [1].IsRevaled == 0) {
						formNotifiAchie.Open ();
						achievementFactory.SaveReveal (1, achieData.lst);
						formNotifiAchie.txt_des.text = achieData.lst [1].StrInfor;
					}
					switch (levelTransform) {
					case 5:
						if (achieData.lst [2].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (2, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [2].StrInfor;
						}
						break;
					case 10:
						if (achieData.lst [3].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (3, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [3].StrInfor;
						}
						break;
					case 15:
						if (achieData.lst [4].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (4, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [4].StrInfor;
						}
						break;
					case 20:
						if (achieData.lst [5].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (5, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [5].StrInfor;
						}
						break;
					}
				} else if (configManager.IndexHero == 2) {
					CC_Interface.Current.UnlockTransform (levelTransform, configManager.IndexHero);
					if (achieData.lst [6].IsRevaled == 0) {
						formNotifiAchie.Open ();
						achievementFactory.SaveReveal (6, achieData.lst);
						formNotifiAchie.txt_des.text = achieData.lst [6].StrInfor;
					}
					switch (levelTransform) {
					case 5:
						if (achieData.lst [7].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (7, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [7].StrInfor;
						}
						break;
					case 10:
						if (achieData.lst [8].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (8, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [8].StrInfor;
						}
						break;
					case 15:
						if (achieData.lst [9].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (9, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [9].StrInfor;
						}
						break;
					case 20:
						if (achieData.lst [10].IsRevaled == 0) {
							formNotifiAchie.Open ();
							formNotifiAchie.achievementFactory.SaveReveal (10, achieData.lst);
							formNotifiAchie.txt_des.text = achieData.lst [10].StrInfor;
						}
						break;
					}
				}
				// Stores the bought level minus (fakeCount - 1); this undoes the offset added in
				// the level check above.
				configManager.LvChar = levelTransform - (fakeCount - 1);
				if (configManager.IndexHero == 1) {
					// Only hero 1's level is copied into MissionVIP.
					MissionVIP.instance.OpenSSJGoku = configManager.LvChar;
				}
				str_STTBtn = "ACTIVED";
				imgBtnBuy.overrideSprite = lstSprBtnBuy [1];
				imgBtnBuy.overrideSprite = lstSprBtnBuy [1];
				popupSucessBuyheroes.Open ();
				scrollpos.ScrollTo (Cellindex+1, 0.1f);
				scrollpos.ScrollTo (Cellindex, 0.1f);
			} else {
				// Without enough gold nothing is spent, and the guide popup shows the
				// not-enough-coin text.
				UIManager.instance.PlaySoundClick ();
				popupGUide.Open ();
				popupGUide.txt_des.text = UIConstant.GlobalData.notEnoughCoin;
			}
		} else if (levelTransform > (configManager.LvChar + fakeCount) && levelTransform <= 20) {
			popUpInfor.Open ();
			popUpInfor.strInfor = "You Need Unlock G-SSJ " + (configManager.LvChar + fakeCount) + " First !";
		} else if (levelTransform == 22) {
			popUpInfor.Open ();
			popUpInfor.strInfor = UIConstant.GlobalData.comingSoon;
		}
	}

	public void BackHome ()
	{
		StartCoroutine (BackMain ());
	}

	IEnumerator BackMain ()
	{
		// Waits 0.1 s before handing back to the main UI.
		yield return new WaitForSeconds (0.1f);
		UIManager.instance.BackMain ();
	}

	public void SelectHero (int id)
	{
		idHeroDidLoad = indexHero;
		indexHero = id;

		GameObject obj_CharGoku = obj_Charpanel.transform.GetChild (0).GetChild (1).gameObject;
		GameObject obj_CharVegeta = obj_Charpanel.transform.GetChild (0).GetChild (2).gameObject;
		lookattest look_Goku = obj_CharGoku.GetComponent<lookattest> ();
		lookattest look_Vegeta = obj_CharVegeta.GetComponent<lookattest> ();

		UIManager.instance.PlaySoundClick ();
		// Ids 1 and 2 switch ConfigManager.IndexHero, reload its data, reset the scroll and show
		// level 1. Ids 3 to 5 only show placeholder text and the COMING state, and leave IndexHero
		// unchanged.
		if (id == 1) {
			
			look_Goku.skeletonAnim.gameObject.SetActive (true);
			look_Goku.skeletonAnim_2.gameObject.SetActive (false);
			look_Goku.avt.gameObject.SetActive (false);
			configManager.IndexHero = id;
			configManager.GetDataChar ();
			scroll.ResetPosition ();
			SetInforTransform (1);
		} else if (id == 2) {
			
			look_Vegeta.skeletonAnim.gameObject.SetActive (true);
			look_Vegeta.avt.gameObject.SetActive (false);
			configManager.IndexHero = id;
			configManager.GetDataChar ();
			scroll.ResetPosition ();
			SetInforTransform (1);
		} else if (id == 3) { 
			txt_costTransform.text = "$$$$$";
			txt_Power.text = "PPPPP";
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();
		} else if (id == 4) {
			txt_costTransform.text = "$$$$$";
			txt_Power.text = "PPPPP";
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();
		} else if (id == 5) {
			txt_costTransform.text = "$$$$$";
			txt_Power.text = "PPPPP";
			str_STTBtn = "COMING...";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			scroll.ResetPosition ();
		}
	}

	public void IsMove ()
	{
		isMoveChar = true;
	}

	public void CompleteMove ()
	{
		isMoveChar = false;
	}

	public void NextCharacter ()
	{
		// isMoveChar is set by IsMove and cleared by CompleteMove; while it is set, Next and Prev
		// start no new tween.
		if (!isMoveChar) {
			tweenChar.DOPlayById ("Next");
		}
	}

	public void PrevCharacter ()
	{
		if (!isMoveChar) {
			tweenChar.DOPlayById ("Prev");
		}
	}

	/// <summary>
	/// For lvtrans 1 to 20, cost comes from the hero's array at lvtrans - 1, and power is 450 times
	/// the cost, or 20000 when the cost is free (cost 1000 gives 450000). Slot 21 is shown greyed
	/// with placeholder text and stored as level 22.
	/// </summary>
	public void SetInforTransform (int lvtrans)
	{

		if (lvtrans != 21) {
			if (configManager.IndexHero == 1) {
				// If IndexHero is neither 1 nor 2, costTranform keeps its previous value.
				costTranform = lstCostGoku [lvtrans - 1];
			} else if (configManager.IndexHero == 2) {
				costTranform = lstCostVegeta [lvtrans - 1];
			}
			if (costTranform == 0) {
				power = 20000;
			} else {
				power = 450 * costTranform;
			}
			SetColorText (1);
		} else {
			txt_costTransform.text = "$$$$$$";
			txt_Power.text = "PPPPPPPPP";
			SetColorText (0);
		}
		levelTransform = lvtrans;
		if (lvtrans == 21) {
			levelTransform = 22;
		}
		if (configManager.UnlockTransform == 1) {
			if (lvtrans != 21) {

				// With the transform unlocked, levels below LvChar + 2 show ACTIVED. Example:
				// LvChar 3 makes levels 1 to 4 active and offers level 5, which matches fakeCount
				// 2 in HandlerBuy.
				str_STTBtn = lvtrans < (configManager.LvChar) + 2 ? "ACTIVED" : "UNLOCK";
				imgBtnBuy.overrideSprite = lvtrans < (configManager.LvChar) + 2 ? lstSprBtnBuy [1] : lstSprBtnBuy [0];
			} else {
				str_STTBtn = "COMING...";
				imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
			}
		} else {
			// Without the unlock, every level shows UNLOCK.
			str_STTBtn = "UNLOCK";
			imgBtnBuy.overrideSprite = lstSprBtnBuy [0];
		}
	}

	public void GoPlay ()
	{
		UIManager.instance.OpenStoryMode ();
		Close ();
	}

	public override void Close ()
	{
		// Hero 2 without its unlock falls back to hero 1 on leaving, so it does not stay selected.
		if (configManager.IndexHero == 2 && configManager.UnlockTransform != 1) {
			configManager.IndexHero = 1;
			indexHero = 1;
			configManager.GetDataChar ();
		}
		for(int i=0;i<lst_Look.Length;i++)
		{
			lst_Look[i].Effect.SetActive(false);
			lst_Look[i].effect2.SetActive(false);
		}
		SetColorText(1);
		shopAnim.MoveOUt ();
		// The panel is turned back to the selected hero using the same angles as Open.
		if (configManager.IndexHero == 1) {
			obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = Vector3.zero;
		} else if (configManager.IndexHero == 2) {
			obj_Charpanel.transform.GetChild (0).transform.localEulerAngles = new Vector3 (0, 72, 0);
		}
		obj_Charpanel.SetActive (false);
		base.Close ();
	}

	public void SetColorText(int Open)
	{
		Color32 color;
		// 0 turns the three texts grey; any other value turns them white.
		if (Open == 0) {
			color = new Color32 (86,77,77,255);
		} else {
			color = new Color32 (255 , 255 , 255 , 255);
		}
		txt_Power.color = color;
		txt_costTransform.color = color;
		txt_SSJ.color = color;
	}

	void OnApplicationQuit ()
	{
		// Quitting runs Close, so the hero 2 fallback above also happens at exit.
		this.Close();
	}
}
