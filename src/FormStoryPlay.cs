/*
 * Shows the level-select map for the current hero and brings the player to the level popup. Open
 * parses the level JSON, reads the chapter's current and previous level and the hero's highest
 * level from PlayerPrefs, then either shows popupRemoveDown or calls ShowMapPlay. ShowMapPlay
 * picks the hero's scroll view, button list, marker (cat) and selection effect, marks unlocked
 * buttons and picks the starting page. It then starts IEDeLayShowPopup, which moves the marker
 * from the previous level to the current one and finally fills popupLevel with that level's boss
 * data. Close puts the marker and effect back at fixed positions for the next opening.
 */
using UnityEngine;
using System.Collections;
using Core.Model;
using DG.Tweening;
using LitJson;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;
using DragonWarrior2.LevelManager;
using System.Collections.Generic;

public class FormStoryPlay : FormBase
{
    /// <summary>
    /// Index 1 holds the sprite that ShowMapPlay puts on every unlocked level button, for both
    /// heroes.
    /// </summary>
    public Sprite[] lstSpr;
    public Sprite[] lstSprVegeta;
    public int _levelCurrent = 0;
    public int _chapterCurrent = 1;
    public PopupLevel popupLevel;
    public PopupRemoveDown popupRemoveDown;
    /// <summary>
    /// Buttons of the active hero's map, chosen by ShowMapPlay. IEDeLayShowPopup indexes it with
    /// LevelCurrent and LevelPre, so it must be set before that coroutine runs.
    /// </summary>
    private ButtonLevel[] lstbtn;

    public ButtonLevel[] lstBtnLevel;
    public ButtonLevel[] lstBtnLevelVegeta;

    public GameObject[] lstCats, lstEffected;
    private GameObject cat;
    private GameObject effSelected;
    public GameObject topObj;
    public HorizontalScrollSnap scroll_Goku, scroll_vegeta;
    private HorizontalScrollSnap scrollSnap;
    const string jsonPath = "leveldata";
    [SerializeField]
    int indexPage = 0;
    int countEnemyInLevel = 0;
    private ConfigManager configManager;

    /// <summary>
    /// Each assignment through this property is also written to PlayerPrefs. Writing
    /// _chapterCurrent directly skips the save.
    /// </summary>
    public int chapterCurrent
    {
        get { return _chapterCurrent; }
        set
        {
            _chapterCurrent = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.chapterCurrent, _chapterCurrent);
        }
    }

    public int _levelmax = 0;
    /// <summary>
    /// Saved per hero under "levelmax" plus IndexHero. The setter reads configManager, so
    /// configManager must be assigned before any set; Open does this before it first touches
    /// LevelMax.
    /// </summary>
    public int LevelMax
    {
        get { return _levelmax; }
        set
        {
            _levelmax = value;
            PlayerPrefs.SetInt("levelmax" + configManager.IndexHero, _levelmax);
        }
    }

    public int levelCurrent
    {
        get { return _levelCurrent; }
        set { _levelCurrent = value; }
    }

    void Awake()
    {
        base.Awake();
    }


    /// <summary>
    /// Falls back to the ConfigManager singleton when none was assigned. Open repeats the same
    /// fallback before it uses configManager.
    /// </summary>
    protected override void Start()
    {
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }
        base.Start();
    }
    protected override void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }
    /// <summary>
    /// Acts only while the form is fully visible (alpha 1) and the level popup is open, which
    /// happens at the end of IEDeLayShowPopup. It then returns to the home form at tab 1.
    /// </summary>
    public void BackHome()
    {
        UIManager.instance.PlaySoundClick();
        if (cgForm.alpha == 1 && popupLevel.isOpened)
        {
            UIManager.instance.formHome.currentTabIndex = 1;
            UIManager.instance.formHome._selectedTabIndex = 0;
            configManager.SetMapMenu(0);
            UIManager.instance.formHome.Open();
            Close();
        }

    }

    /// <summary>
    /// Same guard as BackHome. It then opens the heroes shop, with home's tab indices set to 3 and
    /// 1.
    /// </summary>
    public void BackHeroes()
    {
        UIManager.instance.PlaySoundClick();
        if (cgForm.alpha == 1 && popupLevel.isOpened)
        {
            UIManager.instance.formHome.currentTabIndex = 3;
            UIManager.instance.formHome._selectedTabIndex = 1;
            UIManager.instance.OpenFormShopHeroes();
            Close();
        }
    }

    /// <summary>
    /// Same guard as BackHome. It closes the popup and this form, then opens the coin shop on its
    /// tab 0.
    /// </summary>
    public void BackShop()
    {
        if (cgForm.alpha == 1 && popupLevel.isOpened)
        {
                popupLevel.Close();
                Close();
                UIManager.instance.formcoins.indexOpenTab = 0;
                UIManager.instance.OpenShopCoins();
        }
    }
    /// <summary>
    /// LoadDataLevel runs first so jsonvalue is ready when LoadDataBossLevel reads it at the end of
    /// the map animation.
    /// </summary>
    public override void Open()
    {
        base.Open();
        LoadDataLevel();
        topObj.SetActive(true);
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }
        // Each key joins a GlobalData name with the chapter number, so every chapter keeps its own
        // current and previous level. Keys that are missing read as 0.
        configManager.LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + configManager.ChapterCurrent);
        configManager.LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + configManager.ChapterCurrent);
        LevelMax = PlayerPrefs.GetInt("levelmax" + configManager.IndexHero);

        // Reaching a level beyond the saved max raises the max and saves it under the
        // hero-specific key through the LevelMax setter.
        if (configManager.LevelCurrent > LevelMax)
        {
            LevelMax = configManager.LevelCurrent;
            CC_Interface.Current.level_up(LevelMax, configManager.IndexHero);
        }

        // popupRemoveDown takes the place of the map only when a LoadSceneManager exists, the hero
        // matches idHeroCanShow, isCheckShowRemove is 1 and the level changed since the last
        // visit. In every other case the map is shown straight away.
        if (LoadSceneManager.current != null && configManager.IndexHero == LoadSceneManager.current.idHeroCanShow &&
            LoadSceneManager.current.isCheckShowRemove == 1 &&
            configManager.LevelCurrent != configManager.LevelPre)
        {
            popupRemoveDown.Open();

        }
        else
        {
            ShowMapPlay();
        }
    }

    /// <summary>
    /// Only IndexHero 1 and 2 pick a scroll view, button list, marker and effect. For any other
    /// value these keep whatever an earlier call left.
    /// </summary>
    public void ShowMapPlay()
    {
        switch (configManager.IndexHero)
        {
            case 1:
                scroll_Goku.gameObject.SetActive(true);
                scroll_vegeta.gameObject.SetActive(false);
                scrollSnap = scroll_Goku;


                cat = lstCats[0];
                lstbtn = lstBtnLevel;
                effSelected = lstEffected[0];
                // Marks buttons 0 through LevelMax as unlocked and stops at the first locked one.
                // With LevelMax 3, buttons 0 to 3 get lstSpr[1] and the loop breaks at 4.
                for (int i = 0; i < lstBtnLevel.Length; i++)
                {
                    if (i <= LevelMax)
                    {
                        lstBtnLevel[i].imgBtn.overrideSprite = lstSpr[1];

                    }
                    else
                    {
                        break;

                    }
                }
                break;
            case 2:
                scroll_Goku.gameObject.SetActive(false);
                scroll_vegeta.gameObject.SetActive(true);
                scrollSnap = scroll_vegeta;
                lstbtn = lstBtnLevelVegeta;
                cat = lstCats[1];
                effSelected = lstEffected[1];
                for (int i = 0; i < lstBtnLevelVegeta.Length; i++)
                {
                    if (i <= LevelMax)
                    {
                        lstBtnLevelVegeta[i].imgBtn.overrideSprite = lstSpr[1];

                    }
                    else
                    {
                        break;
                    }
                }
                break;
        }



        // Maps the zero-based current level to a map page. Levels 0 to 10 are page 0, then each
        // page covers 11 levels: 25 falls in 22 to 32, so page 2, and anything above 87 is page 8.
        if (configManager.LevelCurrent <= 10)
        {
            scrollSnap.StartingScreen = 0;
        }
        else if (configManager.LevelCurrent > 10 && configManager.LevelCurrent <= 21)
        {
            scrollSnap.StartingScreen = 1;
        }
        else if (configManager.LevelCurrent > 21 && configManager.LevelCurrent <= 32)
        {
            scrollSnap.StartingScreen = 2;
        }
        else if (configManager.LevelCurrent > 32 && configManager.LevelCurrent <= 43)
        {
            scrollSnap.StartingScreen = 3;
        }
        else if (configManager.LevelCurrent > 43 && configManager.LevelCurrent <= 54)
        {
            scrollSnap.StartingScreen = 4;
        }

        else if (configManager.LevelCurrent > 54 && configManager.LevelCurrent <= 65)
        {
            scrollSnap.StartingScreen = 5;
        }

        else if (configManager.LevelCurrent > 65 && configManager.LevelCurrent <= 76)
        {
            scrollSnap.StartingScreen = 6;
        }

        else if (configManager.LevelCurrent > 76 && configManager.LevelCurrent <= 87)
        {
            scrollSnap.StartingScreen = 7;
        }
        else
        {
            scrollSnap.StartingScreen = 8;
        }
        indexPage = 0;
        StartCoroutine(IEDeLayShowPopup());
    }

    /// <summary>
    /// popupLevel is closed first. The marker and effect are then reset to fixed positions so the
    /// next opening doesn't start from the old ones.
    /// </summary>
    public override void Close()
    {
        popupLevel.Close();
        if (cat != null)
        {
            cat.GetComponent<RectTransform>().anchoredPosition = new Vector2(-861, -19);
        }

        if (effSelected != null)
        {
            effSelected.GetComponent<RectTransform>().anchoredPosition = new Vector2(-880, 8);

        }

        base.Close();


    }

    /// <summary>
    /// After one second it places the effect on the current level's button and the marker 40 units
    /// above the previous level's button. It then jumps the marker to the current level, waits 2.5
    /// seconds, hides topObj and opens the level popup.
    /// </summary>
    IEnumerator IEDeLayShowPopup()
    {
        yield return new WaitForSeconds(1f);
        {

            effSelected.SetActive(true);
            effSelected.GetComponent<RectTransform>().anchoredPosition = lstbtn[configManager.LevelCurrent].GetComponent<RectTransform>().anchoredPosition;

            RectTransform recCat;
            Vector2 posPre = lstbtn[configManager.LevelPre].GetComponent<RectTransform>().anchoredPosition;
            recCat = cat.GetComponent<RectTransform>();
            recCat.anchoredPosition = new Vector2(posPre.x, posPre.y + 40);
            cat.gameObject.SetActive(true);

            Vector2 posLevel = lstbtn[configManager.LevelCurrent].GetComponent<RectTransform>().anchoredPosition;

            // A negative x scale flips the marker horizontally when moving forward or staying, and
            // a positive one is used when going back to a lower level.
            recCat.localScale = configManager.LevelCurrent >= configManager.LevelPre ? new Vector3(-0.4f, 0.4f, 0.4f) : new Vector3(0.4f, 0.4f, 0.4f);

            if (configManager.LevelCurrent != configManager.LevelPre)
            {
                // Only moves when the level changed: one jump of height 5 over 1 second, ending 40
                // units above the current button.
                recCat.DOJumpAnchorPos(new Vector2((posLevel.x), posLevel.y + 40), 5f, 1, 1f, false);
            }

            // UI sound 2 plays when the level stays or rises, and sound 1 when it drops.
            if (configManager.LevelCurrent >= configManager.LevelPre)
            {
                Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[2]);

            }
            else
            {
                Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[1]);

            }

            // The 2.5-second wait is longer than the 1-second jump, so the popup opens after the
            // marker lands.
            yield return new WaitForSeconds(2.5f);


            topObj.SetActive(false);
            LoadDataBossLevel(configManager.LevelCurrent);
        }
    }

    private LevelFactory levelFactory = new LevelFactory();
    private Level lvDataBoss = new Level();
    string jsonString = string.Empty;

    public JsonData jsonvalue;
    /// <summary>
    /// Parses the "leveldata" text asset from Resources into jsonvalue. It must run before
    /// LoadDataBossLevel.
    /// </summary>
    public void LoadDataLevel()
    {
        TextAsset json = Resources.Load(jsonPath) as TextAsset;
        jsonString = json.ToString();
        jsonvalue = JsonMapper.ToObject(jsonString);
    }
    /// <summary>
    /// Builds the level's boss data from jsonvalue for the given level and current chapter, then
    /// fills the popup. levelCurrent is set one higher, so level index 0 is passed as 1.
    /// </summary>
    public void LoadDataBossLevel(int lvSelect)
    {
        lvDataBoss = levelFactory.LoadDataBoss(jsonvalue, lvSelect, configManager.ChapterCurrent);
        popupLevel.Open();
        popupLevel.levelCurrent = lvSelect + 1;
        popupLevel.RenderItem(lvDataBoss.countEnemyInLevel, lvDataBoss.lstidEnemy);
    }
}
