/*
 * Central match controller, exposed through the static instance set in Awake. Start places the
 * start positions by screen index, shows gold, starts the game view, loads beans from PlayerPrefs
 * and opens the title form after 1.5 s. Update regenerates mana and eases the time scale back to 1
 * after slow motion. SetEndgame decides win or loss from enemy health and offers the save-me form
 * after a loss. IeDelayOpenTitle then calls SetInforEndGame, which settles level, gold, gems, ads,
 * rating and sale prompts before opening the end screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using Core.Util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameManager : cfxNotificationIntegratedReceiver
{
    /// <summary>
    /// Assigned in Awake; AnimEvent reads it in its own Awake and ButtonManager reads it in Start,
    /// so those reads depend on this Awake having run first.
    /// </summary>
    public static GameManager instance;

    #region Forms

    public FormTitle formTitle;

    public FormInfor formInfor;

    public FormSaveMe formSaveMe;
    public FormEndGame formEndGame;
    public FormBean formBean;

    public FormUnlockVegeta formUnlockVegeta;
    public FormDownload formDownload;

    public FormRate formRate;
    public FormCoins formShops;

    public FormTab formTabs;

    public FormTutorial formTutorials;

    public FormDailyReward formDaily;

    public FormTut formTuts;
    #endregion

    public PopupInfor popupInfor;

    public GameObject loadingIAP;
    public FormLoadingGame formLoadingGame;
    public FormBuySales formBuyHeroes;

    public GameView gameView;
    public PetController petController;

    public FormGuide formGuide;

    public ButtonManager btnManager;
    public Button btn_SaleHeroes;
    #region Sounds

    public DragonWarrior2.Sound.SoundUI soundUI;
    public SoundEffectEnemy soundEffectEnemy;

    public VoiceEnemy voiceEnemy;

    public AudioClip[] lstMusic;

    public GameObject[] lstBonus;

    #endregion

    public CameraFilterPack_TV_BrokenGlass camera_Broken;
    public Vector3 posStartPlayer;
    [HideInInspector] public Vector3 PosStartEnemy;

    [HideInInspector] public Vector3 posCurrentPlayer;

    public bool isStartGaming, isEndGame, isWatchedEarnBean, isCanReborn;

    public int countPercent_HealthEN;
    /// <summary>
    /// Backing field for CountBeans; writing it directly skips the PlayerPrefs save and the label
    /// update.
    /// </summary>
    public int _countBeans;

    public Text txt_Beans;

    /// <summary>
    /// Each set saves under the beans key and rewrites txt_Beans, so txt_Beans must be assigned
    /// before the first set in Start.
    /// </summary>
    public int CountBeans
    {
        get { return _countBeans; }
        set
        {
        	_countBeans = value;
            PlayerPrefs.SetInt("beans", _countBeans);
        	txt_Beans.text = _countBeans.ToString();
        }
    }

    /// <summary>
    /// Time of the last mana tick, compared against Time.time to space ticks at least one second
    /// apart.
    /// </summary>
    private float lastTimeManaUpdate = 0;

    public int[] lstCostGoku;

    #region Gold

    /// <summary>
    /// Remaining unscaled seconds of slow motion; once it reaches 0 or below, Update raises the
    /// time scale back toward 1.
    /// </summary>
    public float slomoDur = -1;

    [Header("VALUE GOLDS")]
    [Space(10)]
    public Text txt_Gold;
    /// <summary>
    /// goldEarns accumulates the match reward and goldLevel is the level bonus; a loss sets
    /// goldLevel to 0.
    /// </summary>
    public int goldEarns; 
    public int goldLevel;
    [HideInInspector]
    public int goldAll;
    private ConfigManager configManager;

    #endregion

    [HideInInspector]
    public bool isTesting, isWin;

    //stop alpha remove Ads
    //<--------------------------------------------->
    private int countMatchAds;
    /// <summary>
    /// Overwritten from PlayerPrefs in SetInforEndGame.
    /// </summary>
    private int countmaxAds = 1;
    //<--------------------------------------------->


    private void Awake()
    {
        instance = this;

        // ConfigManager.instance must already exist when this Awake runs, because every gold and
        // level access below goes through this cached reference.
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }
    }

    
    private void Start()
    {
        SetStartPos();
        UpdateGold();
        GameView.instance.GameStart();

        StartCoroutine(formInfor.IEStartShow(0.3f));
        btnManager.EnableBtnOnstart();
        
        Invoke("StartGame", 1.5f);
        // Level bonus is 30 per level counting from 1; for example, LevelCurrent 4 gives 30 × 5 =
        // 150.
        goldLevel = 30 * (ConfigManager.instance.LevelCurrent + 1);

        // Goes through the property so the label shows the loaded count.
        CountBeans = PlayerPrefs.GetInt("beans", 0);
    }

    private void StartGame()
    {
        formTitle.idTitle = 0;
        formTitle.Open();
    }

    private void Update()
    {
        #region Regen Mana

        // Regeneration stops after the game ends and while isChangeMap is set, as it is while the
        // bean form or shop is open.
        if (!isEndGame && !gameView.isChangeMap)
        {
            if (gameView.Mana < gameView.MaxManaPL)
            {
                // One tick per second of scaled time adds 1.5% of max mana, clamped to max; for
                // example, a max of 200 gains 3 per tick.
                if (Time.time - lastTimeManaUpdate > 1f)
                {
                    gameView.Mana += (0.015f * gameView.MaxManaPL);
                    if (gameView.Mana > gameView.MaxManaPL)
                    {
                        gameView.Mana = gameView.MaxManaPL;
                    }
                    // Steps the bar by the same fraction instead of recomputing it from Mana.
                    formInfor.img_ManaPL.fillAmount += 0.015f;
                    lastTimeManaUpdate = Time.time;
                }
            }
        }

        #endregion

        #region Slow motion when hit

        if (slomoDur > 0)
        {
            // Uses unscaled time so the countdown runs at real speed while timeScale is lowered.
            slomoDur -= Time.unscaledDeltaTime;
        }
        else
        {
            if (Time.timeScale < 1)
            {
                // Recovers at 5 per real second; for example, going from 0.2 back to 1 takes about
                // 0.16 s.
                Time.timeScale += (Time.unscaledDeltaTime * 5);
            }
        }

        #endregion
    }
    
    public void UpdateGold()
    {
        txt_Gold.text = Utils.ConvertToMoneyString(configManager.Gold.ToString());
    }

    public void UpdateMana()
    {
        sendNotification("changemana");
    }

    public void BrokenGlass()
    {
        // Only acts when CC_Interface's openBroken is nonzero; the broken-glass filter is switched
        // off again 0.5 s later.
        if (CC_Interface.Current.openBroken != 0f)
        {
            camera_Broken.enabled = true;
            Handheld.Vibrate();
            StartCoroutine(IEEndBroken(0.5f));
        }
    }

    private IEnumerator IEEndBroken(float t)
    {
        yield return new WaitForSeconds(t);
        camera_Broken.enabled = false;
    }

    public void AddCoin(int coins)
    {
        // Gold is stored at once, while the label counts up coin by coin from the old value to the
        // new one.
        var goldBefore = configManager.Gold;
        configManager.Gold += coins;

        StartCoroutine(IEIncCoins(goldBefore + coins, goldBefore, txt_Gold, 0.1f));
    }

    public void SetPercentBoss()
    {
        // Snaps enemy health up to a step of MaxHealthEnemy / countPercent_HealthEN. With 1000 and
        // 10, the step is 100: 250 becomes 300, 300 becomes 400, and 50 becomes 100.
        var _percentHp = gameView.MaxHealthEnemy / countPercent_HealthEN;
        var rsp = gameView.HealthEnemy % _percentHp;

        if (gameView.HealthEnemy >= _percentHp)
        {
            if (rsp != 0)
            {
                rsp = (int)(gameView.HealthEnemy / _percentHp) + 1;
                gameView.HealthEnemy = _percentHp * rsp;
            }
            else
            {
                var _percentCurrent = gameView.HealthEnemy / _percentHp;
                // An exact multiple moves up one step only below the top two steps; for example,
                // 800 becomes 900 but 900 stays 900.
                if (_percentCurrent < (countPercent_HealthEN - 1))
                {
                    gameView.HealthEnemy = _percentHp * (_percentCurrent + 1);
                }
            }
        }
        else
        {
            gameView.HealthEnemy = _percentHp;
        }
    }

    /// <summary>
    /// After 0.5 s, raises start by one every time seconds until it equals coins, showing each
    /// value. If start is already at or above coins, it just shows start. For example, going from
    /// 90 to 100 with 0.1 s steps takes about 1 s.
    /// </summary>
    public IEnumerator IEIncCoins(int coins, int start, Text txt, float time)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = start; i < coins; i++)
        {
            start++;
            txt.text = Utils.ConvertToMoneyString(start.ToString());
            yield return new WaitForSeconds(time);
        }

        txt.text = Utils.ConvertToMoneyString(start.ToString());
    }

    public void PlaySlowMotionEffect(float timeScale, float duration)
    {
        Time.timeScale = timeScale;
        slomoDur = duration;
    }

    public void SetStartPos()
    {
        // indexScreen 1 to 6 set the positions; any other value keeps the previous ones.
        switch (SetAspectRatio.current.indexScreen)
        {
            case 1:
                posStartPlayer = new Vector3(-8, 0, 0);
                PosStartEnemy = new Vector3(9.5f, 0, 0);
                break;
            case 2:
                posStartPlayer = new Vector3(-9, 0, 0);
                PosStartEnemy = new Vector3(10.5f, 0, 0);
                break;
            case 3:
            case 4:
                posStartPlayer = new Vector3(-10, 0, 0);
                PosStartEnemy = new Vector3(11.5f, 0, 0);
                break;
            case 5:
            case 6:
                posStartPlayer = new Vector3(-10, 0, 0);
                PosStartEnemy = new Vector3(20.5f, 0, 0);
                break;
            default:
                break;
        }

        // Integer Random.Range excludes the maximum, so y is -2, -1, 0 or 1.
        posCurrentPlayer = new Vector3(-4f, Random.Range(-2, 2), 0);
    }

    /// <summary>
    /// Hero 1 gets a leading space; heroes 3, 4 and any other index leave the text unchanged.
    /// </summary>
    public void SetNameChar(int level)
    {
        switch (ConfigManager.instance.IndexHero)
        {
            case 1:
                formInfor.nameChar.text = " " + level;
                break;
            case 2:
                formInfor.nameChar.text = level.ToString();
                break;
            case 3:
                break;
            case 4:
                break;
        }
    }

    public void InstanceCoins(GameObject _obj, Vector3 point, float t, float timeDestroy)
    {
        StartCoroutine(Utils.InsObject(t, _obj, point, timeDestroy));
    }

    public void SetEndgame()
    {
        var healthE = gameView.HealthEnemy;
        // A win means enemy health is exactly 0, which selects title id 1; anything else selects
        // 2.
        formTitle.idTitle = (healthE == 0) ? 1 : 2;
        if (healthE == 0)
        {
            isWin = true;
        }

        if (!isWin)
        {
            StartCoroutine(IEDelayOpenSaveMe(1f));
        }
        else
        {
            StartCoroutine(IeDelayOpenTitle());
        }
    }

    IEnumerator IEDelayOpenSaveMe(float t)
    {
        yield return new WaitForSeconds(t);
        // At most three saves are offered; after that the match ends directly.
        if(formSaveMe.countSave < 3)
        {
            formSaveMe.Open();
        }
        else
        {
            EndGame();
        }
        
    }

    public void EndGame()
    {
        StartCoroutine(IeDelayOpenTitle());
    }

    /// <summary>
    /// After 0.5 s, shows the title with soundUI[3] on a win or [4] on a loss. After 1.5 s more, it
    /// closes the title, settles the results and plays [1] or [2].
    /// </summary>
    IEnumerator IeDelayOpenTitle()
    {
        yield return new WaitForSeconds(0.5f);
        formTitle.Open();
        if (isWin)
        {
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundUI[3]);
        }
        else
        {
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundUI[4]);
        }

        yield return new WaitForSeconds(1.5f);
        formTitle.Close();

        SetInforEndGame();

        if (isWin)
        {
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundUI[1]);
        }
        else
        {
            Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundUI[2]);
        }
    }

    /// <summary>
    /// Refills health and mana, clears isSkill and resets timeScale. It then shows the transform
    /// effect at the hand for 2 s and, 0.8 s later, reactivates the player and clears isEndGame so
    /// regeneration resumes.
    /// </summary>
    public void RebornHero()
    {
        formSaveMe.Close();
        gameView.Health = gameView.MaxHealth;
        gameView.Mana = gameView.MaxManaPL;
        sendNotification("changehealth");
        sendNotification("changemana");

        gameView.isSkill = false;
        gameView.playerView.RebornHero();

        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
        }

        gameView.eventAnimator.OnCompleteEff();

        //Sound
        Singleton<ListSound>.Instance.playSound(Singleton<ListSound>.Instance.soundUI[5]);

        // Reviving cancels a transform whose level is above 0.
        if (gameView.playerView.isTransform && (gameView.playerView.levelTransform > 0))
        {
            gameView.playerView.isTransform = false;
        }
        GameObject _effKid = Instantiate(gameView.playerView.actionSkill.eff_transformKid, gameView.playerView.posCenterHand.transform.position, Quaternion.identity);
        StartCoroutine(DelayActive());
        Destroy(_effKid, 2f);
    }

    IEnumerator DelayActive()
    {
        yield return new WaitForSeconds(0.8f);
        gameView.thePlayer.gameObject.SetActive(true);
        isEndGame = false;
    }

    public void UpdateManaRegen()
    {
        gameView.Mana = gameView.MaxManaPL;
        gameView.Health = gameView.MaxHealth;

        sendNotification("changemana");
        sendNotification("changehealth");
    }

    

    public void SetInforEndGame()
    {
        // Captures the level before the changes below; the end screen shows LevelPre + 1.
        configManager.LevelPre = configManager.LevelCurrent;
        var countMatchNormal = PlayerPrefs.GetInt("countMatch", 0);
        configManager.CountMatch++;

        countMatchNormal++;

        countmaxAds = PlayerPrefs.GetInt("countmaxAds", 0);
        countMatchAds++;
        PlayerPrefs.SetInt("countmaxAds", countMatchAds);
        countmaxAds = PlayerPrefs.GetInt("countmaxAds", 1);

        // The interstitial shows only when keytimeRemove is empty, keytimeForever is 0 and at
        // least two matches have been played.
        if (PlayerPrefs.GetString("keytimeRemove") == string.Empty && PlayerPrefs.GetInt("keytimeForever") == 0 && configManager.CountMatch > 1)
        {
            CC_Interface.Current.ShowInterstitialAd();
        }

        // On every third match (3, 6, 9), saves the count and, when push is enabled and the push
        // flag is 0, opens the download form; when push is disabled, the flag is reset to 0.
        if (configManager.CountMatch != 0 && configManager.CountMatch % 3 == 0)
        {
            PlayerPrefs.SetInt("countMatch", countMatchNormal);
            if (CC_Interface.Current.PushEnable == 1)
            {
                if (PlayerPrefs.GetInt("push") == 0)
                {
                    formDownload.Open();
                }
            }
            else
            {
                PlayerPrefs.SetInt("push", 0);
            }
        }

        var coinBonus = 0;
        if (!isWin)
        {
            goldLevel = 0; //Lose): do not has gold bonus
            if ((configManager.LevelPre != 0) && (configManager.LevelCurrent != 0))
            {
                configManager.CountMatchLose += 1;
            }

            configManager.checkMatchLose += 1;

            if (configManager.CountMatchLose >= 1)
            {
                LoadSceneManager.current.isCheckShowRemove = 1;
                LoadSceneManager.current.idHeroCanShow = configManager.IndexHero;
            }
            // A loss drops two levels, floored at 0: 5 becomes 3, 1 becomes 0, and 0 stays 0.
            if (configManager.LevelCurrent >= 2)
            {
                configManager.LevelCurrent -= 2;
            }
            else if (configManager.LevelCurrent == 1)
            {
                configManager.LevelCurrent = 0;
            }

            // coinBonus is where the total counter starts, 10 below the total; for example, 45
            // counts from 35, and totals under 10 count from 0.
            if ((goldEarns + goldLevel) >= 10)
            {
                coinBonus = goldEarns + goldLevel - 10;
            }
        }
        else
        {
            // Random 180 to 199, scaled by 1 + 0.1 × level; for example, 190 at level 5 gives 285.
            var _change = (int)(UnityEngine.Random.Range(180, 200) * (1 + configManager.LevelCurrent * 0.1f));
            MissionVIP.instance.MatchWin += 1;
            if (configManager.LevelCurrent != configManager.LevelPre)
            {
                var _levelsLost = configManager.LevelPre - configManager.LevelCurrent;
                _change = (_levelsLost < 3) ? (_change - (_levelsLost * 50)) : (_change - 150);
            }

            // First-time tutorial for hero 1 below LvChar 2: raises LvChar 0 to 1, opens the
            // buy-heroes tutorial and sets both gold values to 1000 instead of the random reward.
            if ((PlayerPrefs.GetInt("tutorial_buyheroes",0) == 0) && (configManager.IndexHero == 1) &&
                (configManager.LvChar < 2))
            {
                PlayerPrefs.SetInt("tutorial_buyheroes",1);
                if (configManager.LvChar == 0)
                {
                    configManager.LvChar = 1;
                }
                formTuts.idTut = 1;
                formTuts.Open();
                goldEarns = 1000;
                goldLevel = 1000;
            }
            else
            {
                // The reward is multiplied by the level's soBoss count.
                goldEarns += _change * gameView.levelData.soBoss;
            }

            // Hero 1 levels up to 99 and hero 2 up to 82; at the cap, a passed flag is stored
            // instead.
            if (configManager.IndexHero == 1)
            {
                if (configManager.LevelCurrent < 99)
                {
                    configManager.LevelCurrent += 1;
                }
                else
                {
                    PlayerPrefs.SetInt("level100passed", 1);
                }
            }
            else if (configManager.IndexHero == 2)
            {
                if (configManager.LevelCurrent < 82)
                {
                    configManager.LevelCurrent += 1;
                }
                else
                {
                    PlayerPrefs.SetInt("level100passed_vegeta", 1);
                }
            }

            configManager.CountMatchWin++;

            AchievementFactory achievementFactory = new AchievementFactory();

            // CountMatchWin was just incremented, so SaveReveal for index 0 is called on every
            // win.
            if (configManager.CountMatchWin >= 1)
            {
                achievementFactory.SaveReveal(0, AchievementData.instance.lst);
            }

            // Reaching level 7 unlocks transform 2 once, sets its character level to 1 and opens
            // the unlock form; the stored flag prevents repeats.
            if ((configManager.LevelCurrent >= 7) && (DataManager.GetUnlockTransform(2) != 1))
            {
                DataManager.SetUnlockTrans(2, 1);
                DataManager.SetLevelCharacter(2,1);
                formUnlockVegeta.Open();
            }

            coinBonus = (goldEarns + goldLevel) - 10;
            // The key joins the hero index and the new level, so each hero-level pair pays the gem
            // bonus once.
            var firstBonusTaken = PlayerPrefs.GetInt("firstMatchBonus_" + configManager.IndexHero + "_level_" + configManager.LevelCurrent,0);
            
            if (firstBonusTaken == 0)
            {
                lstBonus[0].gameObject.SetActive(true);
                lstBonus[1].gameObject.SetActive(true);
                lstBonus[2].gameObject.SetActive(true);
                lstBonus[1].GetComponent<Text>().text = gameView.firstBonusMatch.ToString();
                configManager.Gem += gameView.firstBonusMatch;
                PlayerPrefs.SetInt("firstMatchBonus_" + configManager.IndexHero + "_level_" + configManager.LevelCurrent, 1);
            }

        }
        // Shows the double-coin video button unless iap_double is 1.
        if ((!formEndGame.btn_VideoCoin.gameObject.activeInHierarchy) && (PlayerPrefs.GetInt("iap_double",0) != 1))
        {
            formEndGame.btn_VideoCoin.gameObject.SetActive(true);
        }
        goldAll = goldEarns + goldLevel;
        var levelmax1 = PlayerPrefs.GetInt("levelmax" + 1, 1);
        // Every tenth match, once level 4 is reached now or the stored levelmax1 is at least 4,
        // opens the rating form until rated is 1.
        if (configManager.CountMatch % 10 == 0)
        {
            if ((levelmax1 >= 4) || (configManager.LevelCurrent >= 4))
            {
                if (PlayerPrefs.GetInt("rated", 0) != 1)
                {
                    formRate.Open();
                }
            }
        }

        // Gold is credited once here; AddDoubleCoins adds goldAll a second time.
        configManager.Gold += goldEarns + goldLevel;

        MissionVIP.instance.CoinEarn += goldEarns + goldLevel;

        CheckSaleTransforms();
        formEndGame.txt_GoldEarns.text = goldEarns.ToString();
        formEndGame.txt_GoldLevel.text = goldLevel.ToString();
        formEndGame.txt_Level.text = (configManager.LevelPre + 1).ToString();
        formEndGame.Open();

        StartCoroutine(IEIncCoins(goldEarns + goldLevel, coinBonus, formEndGame.txt_GoldTotal, 0.1f));
        // With iap_double owned, doubling is applied automatically unless img_chugnnhan is already
        // shown.
        if ((PlayerPrefs.GetInt("iap_double", 0) == 1) && !(formEndGame.img_chugnnhan.gameObject.activeInHierarchy))
        {
            AddDoubleCoins();
        }
    }

    public void CheckSaleTransforms()
    {
        // Applies to hero 1 with LvChar 2 to 18, priced from lstCostGoku[LvChar + 1].
        if ((configManager.IndexHero == 1) && (configManager.LvChar >= 2) && (configManager.LvChar < 19))
        {
            if ((PlayerPrefs.GetInt("sale_trans_goku_id_" + (configManager.LvChar + 1), 0)) == 0 )
            {
                var _lower = (int)(lstCostGoku[configManager.LvChar + 1] * 0.3f);
                var _highLimit = (int)(lstCostGoku[configManager.LvChar + 1] * 0.5f);
                // The sale fires when gold is 30% to 50% of that price; for example, a price of
                // 10000 gives 3000 to 5000.
                if ((configManager.Gold >= _lower) && (configManager.Gold <= _highLimit))
                {
                    // The stored flag makes the sale open only once per level; later end screens
                    // just show the sale button.
                    PlayerPrefs.SetInt("sale_trans_goku_id_" + (configManager.LvChar + 1), 1);
                    TimerManager.current.ResetTime();
                    formEndGame.OnClickBuyHereosSale();
                }
            }
            else if ((PlayerPrefs.GetInt("sale_trans_goku_id_" + (configManager.LvChar + 1), 0)) == 1)
            {
                btn_SaleHeroes.gameObject.SetActive(true);
            }
        }
    }

    public void AddDoubleCoins()
    {
        configManager.Gold += goldAll;
        // TimeWatchVideo stops counting at 10.
        if (MissionVIP.instance.TimeWatchVideo < 10)
        {
            MissionVIP.instance.TimeWatchVideo += 1;
        }
        formEndGame.img_chugnnhan.gameObject.SetActive(true);
        if (formEndGame.btn_VideoCoin.gameObject.activeInHierarchy)
        {
            formEndGame.btn_VideoCoin.gameObject.SetActive(false);
        }

        formEndGame.img_chugnnhan.GetComponent<Animator>().Play("playdoublecoin");
        // The counter starts 15 below double the total, floored at 0; for example, goldAll 200
        // counts from 385 to 400.
        StartCoroutine(IEIncCoins(goldAll * 2, Math.Max(0, (goldAll*2) -15), formEndGame.txt_GoldTotal, 0.1f));
    }

    public void SetNotEnoughMana()
    {
        formInfor.ShowNotEnoughMana();
        // The sound is skipped while testing.
        if (!gameView.gameManager.isTesting)
        {
            soundUI.PlayListSoundUi(0);
        }
    }

    public IEnumerator MoveObjectTodir(GameObject obj, Vector3 dir, int timeDelay, int typesChar)
    {
        yield return new WaitForSeconds(timeDelay);
        // Duration is 0.08 s per unit of horizontal distance from the player's start x (typesChar
        // 0) or the enemy's; for example, going from -10 to -4 takes 0.48 s.
        var distance = (typesChar == 0) ? (Mathf.Abs(dir.x - posStartPlayer.x)) : (Mathf.Abs(dir.x - PosStartEnemy.x));
        obj.transform.DOMove(dir, distance * 0.08f).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            // From wave 2 onward, arrival clears isChangeMap so mana regeneration resumes.
            if (gameView.WaveCurrent > 1)
            {
                gameView.isChangeMap = false;
            }
        });
    }
}
