/*
 * Keeps the player's saved progress and currencies in one persistent object and writes each change
 * through to PlayerPrefs or DataManager. Most properties follow the same pattern: the setter
 * stores the field, saves it, and sometimes refreshes a UI or pushes the value to MissionVIP.
 * Start reads the saved values back through those setters, which also writes the defaults on a
 * first run. The purchase and rewarded-video handlers then add currency through the same setters.
 * Each handler picks the menu UI (UIManager) when uiManager is set and the in-game shop
 * (GameManager.formShops) otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Core.Model;
using UnityEngine.SceneManagement;
using LitJson;
/// <summary>
/// Fields are public for the inspector, but code should write through the matching properties,
/// since only the setters persist the values and refresh the UI.
/// </summary>
public class ConfigManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; any later copy destroys its own GameObject, so this
    /// keeps pointing at the surviving object across scene loads.
    /// </summary>
    public static ConfigManager instance;

    [Header("VALUE SHOP IN GAME")]
    [Space(10)] public int _gold;
    public int gem;
    public int _beans;

    [Header("LEVEL MANAGER")]
    [Space(10)] public int _levelCurrent;

    /// <summary>
    /// The level to fall back to. RewardSuccessVideo id 3 restores it into _levelCurrent when it is
    /// ahead of the current level.
    /// </summary>
    public int _levelPre;
    public int _chapterCurrent;
    public int _indexOpenMenu;

    [Header("MATCH LOG")]
    [Space(10)] public int _countMatch;

    public int _countMatchWin;
    public int _countMatchLose;

    [Header("VIP")]
    [Space(10)] public int _vip;

    [Header("MISSION LOG")]
    [Space(10)] public int freeRemovedown;

    public int spinWheelFree;
    public int spinWheelVideo;
    public int checkMatchLose;

    [Header("CAPSULES MANAGER")]
    [Space(10)] public int numberOfCapsule_1;

    public int numberOfCapsule_2;
    public int numberOfCapsule_3;
    public int numberOfCapsule_4;

    public int _indexHero;
    public int _lvChar;
    public int _unlockTransform;

    public Image bg;
    /// <summary>
    /// Filled only on the first load, from the "datagame" TextAsset.
    /// </summary>
    private JsonData jsonvale;
    /// <summary>
    /// Stays null until the end of Start. Setters called earlier in Start take their GameManager
    /// branches, and handlers that dereference uiManager without a check need it set.
    /// </summary>
    private UIManager uiManager;

    //HACK
    public int _isHack;

    /// <summary>
    /// The instance check runs in Awake rather than Start, so a duplicate is removed before its own
    /// Start could reload and rewrite the saved values.
    /// </summary>
    private void Awake()
    {
        if (ConfigManager.instance == null)
        {
            ConfigManager.instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != ConfigManager.instance)
        {
            GameObject.Destroy(gameObject);
        }
    }

    public int CountMatch
    {
        get => _countMatch;
        set
        {
            _countMatch = value;
            PlayerPrefs.SetInt("countmatch", _countMatch);
        }
    }

    public int Vip
    {
      get=> _vip;
      set
      {
         _vip = value;
         PlayerPrefs.SetInt(UIConstant.GlobalData.key_VipCurrent, _vip);
         // Setting Vip needs MissionVIP.instance to exist, because the value is mirrored into it
         // on every write.
         MissionVIP.instance.VipCurrent = _vip;
      }
    }

    public int NumberOfCapsule_1
    {
        get => numberOfCapsule_1;
        set
        {
            numberOfCapsule_1 = value;
            PlayerPrefs.SetInt("numberOfCapsule_1", numberOfCapsule_1);
        }
    }

    public int NumberOfCapsule_2
    {
        get => numberOfCapsule_2;
        set
        {
            numberOfCapsule_2 = value;
            PlayerPrefs.SetInt("numberOfCapsule_2", numberOfCapsule_2);
        }
    }

    public int NumberOfCapsule_3
    {
        get => numberOfCapsule_3;
        set
        {
            numberOfCapsule_3 = value;
            PlayerPrefs.SetInt("numberOfCapsule_3", numberOfCapsule_3);
        }
    }

    public int NumberOfCapsule_4
    {
        get => numberOfCapsule_4;
        set
        {
            numberOfCapsule_4 = value;
            PlayerPrefs.SetInt("numberOfCapsule_4", numberOfCapsule_4);
        }
    }
    //match win
    public int CountMatchWin
    {
        get => _countMatchWin;
        set
        {
            _countMatchWin = value;
            PlayerPrefs.SetInt("countmatchwin", _countMatchWin);
        }
    }
    //MATCH LOSE
    public int CountMatchLose
    {
        get => _countMatchLose;
        set
        {
            _countMatchLose = value;
            PlayerPrefs.SetInt("countmatchlose", _countMatchLose);
        }
    }

    public int indexOpenMenu
    {
        get => _indexOpenMenu;
        set
        {
            _indexOpenMenu = value;
            PlayerPrefs.SetInt("indexOpenMenu", _indexOpenMenu);
        }
    }

    public int LevelCurrent
    {
        get => _levelCurrent;
        set
        {
            _levelCurrent = value;
            // The key is the levelCurrent constant joined with the chapter number, so each chapter
            // stores its own level. ChapterCurrent must be correct before this setter runs, or the
            // value is saved under another chapter's key.
            PlayerPrefs.SetInt(UIConstant.GlobalData.levelCurrent + ChapterCurrent, _levelCurrent);
        }
    }

    public int LevelPre
    {
        get => _levelPre;
        set
        {
            _levelPre = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.levelPre + ChapterCurrent, _levelPre);
        }
    }

    /// <summary>
    /// Changing the chapter does not reload LevelCurrent or LevelPre; those fields keep their old
    /// values until they are read again under the new chapter key.
    /// </summary>
    public int ChapterCurrent
    {
        get => _chapterCurrent;
        set
        {
            _chapterCurrent = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.chapterCurrent, _chapterCurrent);
        }
    }

    /// <summary>
    /// Saves the coins, then refreshes the coin text on the menu tab form if a UIManager is linked,
    /// otherwise on GameManager's tab form; if neither exists, only the save happens.
    /// </summary>
    public int Gold
    {
        get => _gold;
        set
        {
            _gold = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.key_gold, _gold);
            if (uiManager != null)
            {
                uiManager.formTab.GetCoins(uiManager.formTab.txt_coins);
            }
            else if (GameManager.instance != null)
            {
                GameManager.instance.formTabs.GetCoins(GameManager.instance.formTabs.txt_coins);
            }
        }
    }

    /// <summary>
    /// The hero index is saved through DataManager under the idChar key. LvChar and UnlockTransform
    /// are stored per hero index, so IndexHero has to be set before them.
    /// </summary>
    public int IndexHero
    {
        get => _indexHero;
        set
        {
            _indexHero = value;
            DataManager.SetIndexHero(UIConstant.GlobalData.idChar, _indexHero);
        }
    }

    public int LvChar
    {
        get => _lvChar;
        set
        {
            _lvChar = value;
            DataManager.SetLevelCharacter(IndexHero, _lvChar);
        }
    }

    public int UnlockTransform
    {
        get => _unlockTransform;
        set
        {
            _unlockTransform = value;
            DataManager.SetUnlockTrans(IndexHero, _unlockTransform);
        }
    }

    public int Gem
    {
        get => gem;
        set
        {
            gem = value;
            PlayerPrefs.SetInt(UIConstant.GlobalData.key_gem, gem);
            if (uiManager != null)
            {
                uiManager.formTab.GetGems(uiManager.formTab.txt_Gems);
            }
            else if (GameManager.instance != null)
            {
                GameManager.instance.formTabs.GetGems(GameManager.instance.formTabs.txt_Gems);
            }
        }
    }

    public int Beans
    {
        get => _beans;
        set
        {
            _beans = value;
            PlayerPrefs.SetInt("beans", _beans);
            if (uiManager != null)
            {
                uiManager.formTab.GetBeans(uiManager.formTab.txt_beans);
            }
            else if (GameManager.instance != null)
            {
                GameManager.instance.formTabs.GetBeans(GameManager.instance.formTabs.txt_beans);
            }
        }
    }

    public int FreeRemovedown
    {
        get => freeRemovedown;
        set
        {
            freeRemovedown = value;
            PlayerPrefs.SetInt("freeRemoveDown", freeRemovedown);
        }
    }

    /// <summary>
    /// Unlike most counters here, the two spin-wheel values are not written to PlayerPrefs and
    /// reset with each new object.
    /// </summary>
    public int SpinWheelFree
    {
        get => spinWheelFree;
        set => spinWheelFree = value;
    }

    public int SpinWheelVideo
    {
        get => spinWheelVideo;
        set => spinWheelVideo = value;
    }

    /// <summary>
    /// Persisted under the "fine" key as 0 or 1. Start sets it to 1 when no money has been spent
    /// but gold exceeds 500000.
    /// </summary>
    public int IsHack
    {
        get => _isHack;
        set
        {
            _isHack = value;
            PlayerPrefs.SetInt("fine", _isHack);
        }
    }

    // Use this for initialization
    private void Start()
    {
        // On the first run the starting hero (index 1, level 1, transform unlock 1) is written
        // before the flag is set. Every later run reads the hero data back from DataManager
        // instead.
        if (PlayerPrefs.GetInt("isFirstLoad", 0) == 0)
        {
            TextAsset textAsset = Resources.Load("datagame") as TextAsset;

            string datajson = textAsset.ToString();

            jsonvale = JsonMapper.ToObject(datajson);
            //- cac buye mo khoi dau game
            SetDataChar(1, 1, 1);
            PlayerPrefs.SetInt("isFirstLoad", 1);
        }
        else
        {
            GetDataChar();
        }

        if (LoadSceneManager.current == null)
        {
            PlayerPrefs.SetInt("countmatchlose", 0);
        }

        // The chapter is loaded first because the next two keys are built from it; chapter 2, for
        // example, reads the level keys with 2 appended.
        ChapterCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.chapterCurrent, 0);
        LevelCurrent = PlayerPrefs.GetInt(UIConstant.GlobalData.levelCurrent + ChapterCurrent, 0);
        LevelPre = PlayerPrefs.GetInt(UIConstant.GlobalData.levelPre + ChapterCurrent, 0);
        CountMatch = PlayerPrefs.GetInt("countmatch", 0);
        CountMatchWin = PlayerPrefs.GetInt("countmatchwin", 0);
        CountMatchLose = PlayerPrefs.GetInt("countmatchlose", 0);

        NumberOfCapsule_1 = PlayerPrefs.GetInt("numberOfCapsule_1", 0);
        NumberOfCapsule_2 = PlayerPrefs.GetInt("numberOfCapsule_2", 0);
        NumberOfCapsule_3 = PlayerPrefs.GetInt("numberOfCapsule_3", 0);
        NumberOfCapsule_4 = PlayerPrefs.GetInt("numberOfCapsule_4", 0);

        indexOpenMenu = PlayerPrefs.GetInt("indexOpenMenu", 0);
        // Reading through the setter writes the default back. On a first run gold becomes 500 and
        // gems 10, and both are then saved.
        Gold = PlayerPrefs.GetInt(UIConstant.GlobalData.key_gold, 500);
        Gem = PlayerPrefs.GetInt(UIConstant.GlobalData.key_gem, 10);

        // The check runs after Gold is loaded, and it needs MissionVIP.instance to be ready. For
        // example, 600000 gold with SpentDollar 0 sets IsHack to 1.
        if (MissionVIP.instance.SpentDollar == 0 && Gold > 500000)
        {
            IsHack = 1;
        }

        Beans = PlayerPrefs.GetInt("beans", 0);
        Vip = PlayerPrefs.GetInt(UIConstant.GlobalData.key_VipCurrent, 0);

        if (uiManager == null)
        {
            // Linked last, so none of the setter calls above refresh the menu UI through it.
            uiManager = UIManager.instance;
        }
    }

    /// <summary>
    /// Reads the hero index first, then uses it to fetch that hero's level and transform unlock.
    /// </summary>
    public void GetDataChar()
    {
        //Hero home
        IndexHero = DataManager.GetIndexHero(UIConstant.GlobalData.idChar);
        LvChar = DataManager.GetLevelCharacter(IndexHero);
        UnlockTransform = DataManager.GetUnlockTransform(IndexHero);
    }

    /// <summary>
    /// Assigns in this order because the level and unlock setters save under the current IndexHero.
    /// </summary>
    public void SetDataChar(int idChar, int lv, int unlockTrans)
    {
        IndexHero = idChar;
        LvChar = lv;
        UnlockTransform = unlockTrans;
    }

    //-Add Conin thuong-
    public void AddCoin(int coins)
    {
        Gold += coins;
    }

    /// <summary>
    /// Saves "iap_double" as 1, shows the success popup on whichever shop is active, and hides its
    /// double-coin offer.
    /// </summary>
    public void PurchaseSuccessDoubleCoin()
    {
        PlayerPrefs.SetInt("iap_double", 1);
        if (uiManager == null)
        {
            GameManager gameManager = GameManager.instance;
            gameManager.formShops.popInfor.isSuccess = true;
            gameManager.formShops.popInfor.strInfor = "Your Purchase was successful";
            gameManager.formShops.popInfor.Open();
            gameManager.formShops.obj_DoubleCoin.SetActive(false);
        }
        else
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            uiManager.formcoins.popInfor.strInfor = "Your Purchase was successful";
            uiManager.formcoins.popInfor.Open();
            uiManager.formcoins.obj_DoubleCoin.SetActive(false);
        }
    }
    
    /// <summary>
    /// With sales off, the pack's listed gold is added. With a sale on, the sale percentage is
    /// added on top, truncated to an int. In both cases the same amount goes to
    /// MissionVIP.CoinEarn.
    /// </summary>
    public void PurchaseSuccessCoin(int id)
    {
        if (CC_Interface.Current.saleEnable == 0)
        {
            if (uiManager != null)
            {
                Gold += (uiManager.formcoins.lstGold[id]);
                MissionVIP.instance.CoinEarn +=uiManager.formcoins.lstGold[id];
            }
            else
            {
                Gold += (GameManager.instance.formShops.lstGold[id]);
                MissionVIP.instance.CoinEarn +=GameManager.instance.formShops.lstGold[id];
            }
        }
        else
        {
            var coin = 0;
            if (uiManager != null)
            {
                // Example: a 1000-coin pack with propo_sale 20 gives 1000 + (int)(1000 * 20 /
                // 100f) = 1200 coins.
                coin = uiManager.formcoins.lstGold[id] +
                       (int) ((uiManager.formcoins.lstGold[id] * CC_Interface.Current.propo_sale) / 100f);
            }
            else
            {
                coin = GameManager.instance.formShops.lstGold[id] +
                       (int) ((GameManager.instance.formShops.lstGold[id] * CC_Interface.Current.propo_sale) / 100f);

            }

            Gold += coin;
            MissionVIP.instance.CoinEarn +=coin;
        }

        // The success dialog is shown after the gold has been credited, so it already reflects the
        // new balance.
        if (uiManager != null)
        {
            uiManager.ShowDialogCoin();
        }
        else
        {
            GameManager.instance.formShops.popInfor.isSuccess = true;
            GameManager.instance.formShops.popInfor.Open();
        }
    }
    /// <summary>
    /// Both currencies are added through their setters, so each is saved and refreshed.
    /// </summary>
    public void PurchaseSuccessBeans(int id)
    {
        FormCoins shop = uiManager != null ? uiManager.formcoins : GameManager.instance.formShops;
        // Bean product ids begin at 8: id 8 reads index 0 of lstBeansAdd and lstGoldAddbeans, and
        // id 9 reads index 1.
        Beans += shop.lstBeansAdd[id - 8];
        Gold += shop.lstGoldAddbeans[id - 8];
        if (uiManager != null)
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            uiManager.ShowDialogCoin();
        }
        else
        {
            GameManager _gameManager = GameManager.instance;
            // In game, the bean total is also copied into GameManager.CountBeans.
            _gameManager.CountBeans = Beans;
            _gameManager.formShops.popInfor.isSuccess = true;
            _gameManager.formShops.popInfor.Open();
        }
    }

    //video ads
    public void RewardSuccessVideo(int id)
    {
        // The id branches are tested in order, and only the first match runs. Each reward branch
        // adds to MissionVIP.TimeWatchVideo only while it is below 10, so the count stops at 10.
        if (id == CC_Interface.TypeWatchAds.FreeCoin)
        {
            Gold += 200;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo++;
            }

            // This branch and the id 8 and FreeGem branches use uiManager without a null check, so
            // they depend on the menu UI being linked.
            if (uiManager.formFreeCoins.isOpened)
            {
                uiManager.formFreeCoins.CallTimeWatchVideoCoin();
            }

            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
            uiManager.ShowDialogCoin();
        }
        else if (id == 3)
        {
            // Restores the saved previous level when it is ahead. For example, LevelPre 5 and
            // LevelCurrent 3 give LevelCurrent 5 and then LevelPre 4.
            if (LevelPre > LevelCurrent)
            {
                LevelCurrent = LevelPre;
                // Skipping level 0 keeps LevelPre from becoming -1.
                if (LevelCurrent != 0)
                {
                    LevelPre = LevelCurrent - 1;
                }

                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo++;
                }

                // Load level hien tai
                UIManager.instance.popupRemoveDown.DelayCloseRemove();
            }
        }
        else if (id == 5)
        {
            Gold += 200;
            if (uiManager != null)
            {
                uiManager.formcoins.CallTimeWatchVideoCoin();

                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo++;
                }

                uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
                uiManager.ShowDialogCoin();
            }
            else
            {
                GameManager gameManager = GameManager.instance;
                gameManager.formShops.CallTimeWatchVideoCoin();
                // The in-game path also calls GameManager.UpdateGold after the Gold setter's own
                // refresh.
                gameManager.UpdateGold();

                if (MissionVIP.instance.TimeWatchVideo < 10)
                {
                    MissionVIP.instance.TimeWatchVideo++;
                }

                gameManager.formShops.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
                gameManager.formShops.popInfor.Open();
            }
        }
        else if (id == 8)
        {
            Gold += 200;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo++;
            }

            if (uiManager.formStoryPlay.isOpened)
            {
                uiManager.formStoryPlay.popupLevel.CallTimeWatchVideoCoin();
            }

            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received 200 coins";
            uiManager.ShowDialogCoin();
        }
        else if (id == 9)
        {
            Gem++;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo++;
            }

            if (uiManager != null)
            {
                // The analytics event name records whether the gem was earned in the menu or in
                // game.
                CC_Interface.Current.LogEventCustom("WatchVideo_EarnGem_Menu");
                uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
                uiManager.formcoins.popInfor.Open();
            }
            else
            {
                CC_Interface.Current.LogEventCustom("WatchVideo_EarnGem_Ingame");
                GameManager.instance.formShops.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
                GameManager.instance.formShops.popInfor.Open();
            }
        }
        else if (id == CC_Interface.TypeWatchAds.FreeGem)
        {
            Gem++;
            if (MissionVIP.instance.TimeWatchVideo < 10)
            {
                MissionVIP.instance.TimeWatchVideo++;
            }

            CC_Interface.Current.CountWatchVideoEarnGems();
            uiManager.formcoins.popInfor.strInfor = "Congratulations!\n You have received +1 Gem";
            uiManager.formcoins.popInfor.Open();
        }
    }

    /// <summary>
    /// Gem product ids begin at 14, so id 14 reads lstGem[0]. The sale bonus is (int)(base *
    /// propo_sale / 100f); for example, 50 gems at 10 percent give 55.
    /// </summary>
    public void PurchaseSuccessGems(int id)
    {
        if (uiManager != null)
        {
            uiManager.formcoins.popInfor.isSuccess = true;
            // The menu path decides on a sale from formcoins.isSaleGem, while the in-game path
            // below checks CC_Interface.Current.saleEnable.
            if (uiManager.formcoins.isSaleGem == 0)
            {
                Gem = Gem + uiManager.formcoins.lstGem[id - 14];
            }
            else
            {
                Gem = Gem + uiManager.formcoins.lstGem[id - 14] +
                      (int) ((uiManager.formcoins.lstGem[id - 14] * CC_Interface.Current.propo_sale) / 100f);
            }

            uiManager.ShowDialogCoin();
        }
        else
        {
            GameManager gameManager = GameManager.instance;
            gameManager.formShops.popInfor.isSuccess = true;
            if (CC_Interface.Current.saleEnable == 0)
            {
                Gem = Gem + gameManager.formShops.lstGem[id - 14];
            }
            else
            {
                Gem = Gem + gameManager.formShops.lstGem[id - 14] +
                      (int) ((gameManager.formShops.lstGem[id - 14] * CC_Interface.Current.propo_sale) / 100f);
            }

            gameManager.formShops.popInfor.Open();
            // If the save-me form is open, its gem count text is updated, because the Gem setter
            // refreshes only the tab forms.
            if (gameManager.formSaveMe.isOpened)
            {
                gameManager.formSaveMe.txt_GemYouHave.text = "You have " + Gem;
            }
        }
    }

    /// <summary>
    /// Map DailyTask =3
    /// Map classic =5,4
    /// Map trap =2
    /// Drop =1
    /// </summary>
    /// <param name="id"></param>
    public void SetMapMenu(int id)
    {
        // The path has no file extension because Resources.Load takes paths without one; id 3, for
        // example, loads "Background/bg_3".
        string str = "Background/bg_" + id; // beware: no .png
        Sprite image = Resources.Load<Sprite>(str);
        // overrideSprite replaces the displayed sprite without changing bg.sprite. A failed load
        // sets it to null, and the Image then shows its own sprite.
        bg.overrideSprite = image;
    }

}

/// <summary>
/// Both of its Unity messages are empty, so it adds no behaviour beyond being a MonoBehaviour.
/// </summary>
public class ImageBase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/// <summary>
/// A plain holder for four Text references; nothing in it assigns them.
/// </summary>
public class TextBase
{
    public Text txt1 { get; set; }
    public Text txtNameheroes { get; set; }
    public Text txtPowerHeroes { get; set; } 
    public Text txtCost { get; set; }
}
