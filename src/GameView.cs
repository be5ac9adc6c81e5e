/*
 * Sets up and runs one battle: it builds the player hero and the level's enemies from JSON text
 * assets, tracks pooled enemy health and mana, and moves the fight through its waves. GameStart
 * must run after GetManager has filled the manager references. It calls CreatePlayer first, which
 * loads the "datagame" JSON into jsonvale, and then CreateLevel, whose CreateEnemy calls read
 * enemy entries from that same jsonvale. Wave 1 enemies are active at once, while wave 2 and 3
 * enemies are created disabled and are woken by NextWave. The two Check…Exception methods end the
 * game or advance the wave from the shared boss counters and pooled health.
 */
using UnityEngine;
using System.Collections;
using Core.Model;
using LitJson;
using System.Collections.Generic;
using Core.Util;
using DG.Tweening;
using Transform = UnityEngine.Transform;
using EnergyBarToolkit;


using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


/// <summary>
/// Receives notifications through its base class and sends "changehealthEnemy" when wave totals
/// change. A single static instance is set in Awake for other scripts to reach.
/// </summary>
public class GameView : cfxNotificationIntegratedReceiver
{
    public static GameView instance;
    public bool isStarted;
    /// <summary>
    /// Target positions for enemies, indexed by each EnemyView's indexPosFirst when a wave enters.
    /// </summary>
    public Vector3[] lstPosEnemy;
    public Camera cam;
    public BackgroundManager bgManager;
    public EventAnimator eventAnimator;
    public TextRenderUGUI txt_dame;
    public GameObject obj_LstPlayer, obj_LstEnemy;
    public TypeSkill typesSkill;
    public ActionSkill actionSkill;
    public CameraShake camShake;
    public bool isChangeMap;
    public GameManager gameManager;

    [HideInInspector] public Vector3 vt_Atkmelee;

    #region Attribute Global
    public Sprite[] lstBg;
    public GameObject[] lstHeroes_Pre;
    public int MaxWave;
    #endregion

    #region Attribute Player
    [HideInInspector]
    public Character character = new Character();
    public LevelData levelData = new LevelData();
    [Header("PLAYER")]
    [Space(10)]
    public GameObject thePlayer;
    public float MaxHealth, MaxManaPL;
    public float Health, Mana;
    public float HealthDefault, ManaDefault;
    public int _countCombo;
    public int CountCombo
    {
        get { return _countCombo; }
        // Updates the combo display on every assignment. A positive count shows the combo object
        // and replays "hitcomboanim", so each new hit restarts it. Zero or a negative count hides
        // the object. The text is always rewritten, so setting it to 0 also clears the shown
        // number.
        set
        {
            _countCombo = value;
            if (_countCombo > 0)
            {
                if (!gameManager.formInfor.obj_hitCombo.activeInHierarchy)
                {
                    gameManager.formInfor.obj_hitCombo.SetActive(true);
                }
                gameManager.formInfor.animHitCombo.Play("hitcomboanim");
            }
            else
            {
                if (gameManager.formInfor.obj_hitCombo.activeInHierarchy)
                {
                    gameManager.formInfor.obj_hitCombo.SetActive(false);
                }
            }
            gameManager.formInfor.txt_countHitCombo.text = _countCombo.ToString();
        }
    }
    public Image img_Vegeta;
    public Image img_Goku;
    [HideInInspector]
    public PlayerView playerView;
    /// <summary>
    /// Horizontal limits set by SetBoundaryWithAspect from the screen index; the vertical limits
    /// stay fixed at -6 to 6.
    /// </summary>
    public float xMin;
    public float xMax;
    public float yMin = -6f;
    public float yMax = 6f;
    [HideInInspector]
    public bool isPlaying, isSkill, isSkill1, isAtkMelee, isHitted, isBlock;
    [SerializeField]
    private float Timespeed;
    [HideInInspector]
    public int indexPosPlayer;
    private int indexHero;
    #endregion

    #region Attribute Enemy
    [Header("ENEMY")]
    [Space(10)]
    public int soBoss, firstBonusMatch;
    /// <summary>
    /// Bosses still to beat in the current wave. After CreateLevel it holds the wave 1 count, and
    /// CheckNextWaveException reloads it for wave 2 or 3.
    /// </summary>
    public int Count_BossInWave;

    public float MaxHealthEnemy;
    public float maxManaEnemy;
    /// <summary>
    /// Pooled health and mana of every active enemy in the current wave, summed rather than kept
    /// per enemy.
    /// </summary>
    public float HealthEnemy, ManaEnemy;
    public List<Enemy> lstEnemy = new List<Enemy>();
    /// <summary>
    /// Three damage values parsed from an enemy's "a-b-c" Dame string; they hold the values of the
    /// last matching enemy processed.
    /// </summary>
    public int EN_dameSkill1, EN_dameSkill2, EN_dameSkill3;
    [HideInInspector]
    public RandomByWeight rdScript;
    #endregion

    #region Attribute Timehold
    float timeHold;
    #endregion

    #region Effect
    [Header("EFFECT")]
    [Space(10)]
    public GameObject eff_Teleport;
    public GameObject eff_dame;
    #endregion
    [Header("WAVES")]
    [Space(10)]
    public int WaveCurrent = 1;
    public CharacterEnum typesCharacters;


    [SerializeField]
    public HealthEnemyManager _headHealthEnemyManager;
    ConfigManager configManager;

    bool isHoldButton;
    public int indexChooseAtkMelee;
    JsonData jsonvale, jsonvalueLevel;
    string nameHeroLoad;
    /// <summary>
    /// Awake runs before any Start, so other scripts can use instance from their own Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
        rdScript = GetComponent<RandomByWeight>();
    }



    /// <summary>
    /// Fills each manager reference only when it is null, so references assigned in the inspector
    /// are kept.
    /// </summary>
    public void GetManager()
    {
        if (_headHealthEnemyManager == null)
        {
            _headHealthEnemyManager = HealthEnemyManager.instance;
        }
        if (gameManager == null)
        {
            gameManager = GameManager.instance;
        }
        if (configManager == null)
        {
            configManager = ConfigManager.instance;
        }

    }
    // Use this for initialization
    void Start()
    {
        GetManager();
        SetBoundaryWithAspect(SetAspectRatio.current.indexScreen);
        isStarted = true;
    }

    /// <summary>
    /// Only IndexHero 1 and 2 pick a hero here. Level names are 1-based, so levelTransform + 1 is
    /// passed on. The player must exist before CreateLevel, because CreateEnemy reads the JSON that
    /// CreatePlayer loads.
    /// </summary>
    public void GameStart()
    {
        switch (configManager.IndexHero)
        {
            case 1:
                CreatePlayer((int)CharacterEnum.KidGoku);
                break;
            case 2:
                CreatePlayer((int)CharacterEnum.Vegeta);
                break;
        }
        gameManager.SetNameChar(playerView.levelTransform + 1);
        CreateLevel(configManager.LevelCurrent);
    }
    public void CheckEndGameException()
    {
        // Runs when every boss has been counted off but pooled enemy health is still above zero.
        // It forces the enemy bars to empty and ends the game, so a leftover rounding of health
        // cannot leave the match stuck.
        if (soBoss <= 0 && HealthEnemy > 0)
        {
            gameManager.voiceEnemy.PlaySound(1);
            camShake.ShakeCamera(6, 0.5f);
            gameManager.PlaySlowMotionEffect(0.4f, 1.25f);
            ManaEnemy = 0;
            HealthEnemy = 0;
            gameManager.formInfor.img_ManaEn.fillAmount = 0;
            GameManager.instance.BrokenGlass();
            gameManager.isEndGame = true;
            gameManager.SetEndgame();
        }
    }
    public void CheckNextWaveException()
    {
        // When the current wave has no bosses left but pooled health remains, the next wave is
        // forced in. Any wave other than 2 takes the wave 3 boss count. For example, WaveCurrent 1
        // with MaxWave 3 becomes 2 and loads count_BossWave2.
        if (Count_BossInWave == 0 && HealthEnemy > 0)
        {
            if (WaveCurrent < MaxWave)
            {
                WaveCurrent++;
                Count_BossInWave = WaveCurrent == 2 ? _headHealthEnemyManager.count_BossWave2 : _headHealthEnemyManager.count_BossWave3;
                Debug.Log("exception wave");
                nextNormal = false;
                gameManager.voiceEnemy.PlaySound(1);
                NextWave(WaveCurrent);
            }
        }
    }
    public void CheckWin()
    {
        // Title id 1 is opened as the win screen, and isEndGame blocks further skill input through
        // OnClickSkill.
        gameManager.formTitle.idTitle = 1;
        gameManager.formTitle.Open();
        gameManager.isEndGame = true;
    }
    public void NextWave(int wave)
    {
        // Pooled health and mana are replaced rather than added, using the totals CreateLevel
        // summed per wave. Any wave other than 2 uses the wave 3 totals.
        HealthEnemy = wave == 2 ? _headHealthEnemyManager.HealthWave2 : _headHealthEnemyManager.HealthWave3;
        MaxHealthEnemy = wave == 2 ? _headHealthEnemyManager.HealthWave2 : _headHealthEnemyManager.HealthWave3;
        ManaEnemy = wave == 2 ? _headHealthEnemyManager.ManaWave2 : _headHealthEnemyManager.ManaWave3;
        maxManaEnemy = wave == 2 ? _headHealthEnemyManager.ManaWave2 : _headHealthEnemyManager.ManaWave3;
        sendNotification("changehealthEnemy");
        for (int i = 0; i < obj_LstEnemy.transform.childCount; i++)
        {

            EnemyView ene = obj_LstEnemy.transform.GetChild(i).GetComponent<EnemyView>();
            // Only enemies tagged with this wave are woken. Their colliders stay off for the first
            // 2 seconds as they move to their slot, so they cannot be hit on entry. The pet of ID
            // 19, created disabled in CreateLevel, starts attacking here.
            if (ene.Wave == wave)
            {
                ene.enabled = true;
                StartCoroutine(DelayActiveCollider(ene));
                StartCoroutine(gameManager.MoveObjectTodir(ene.gameObject, lstPosEnemy[ene.indexPosFirst], 2, 1));
                if (ene.ID == 19)
                {
                    ene.pet.GetComponent<PetAction>().StartAttack(ene);
                }
                // Dame must split into at least three parts. For example, "10-25-40" gives 10, 25
                // and 40, and each later enemy of the wave overwrites them.
                string[] arrdame = ene.Dame.Split('-');
                EN_dameSkill1 = Utils.GetInt(arrdame[0]);
                EN_dameSkill2 = Utils.GetInt(arrdame[1]);
                EN_dameSkill3 = Utils.GetInt(arrdame[2]);
            }
        }
    }
    IEnumerator DelayActiveCollider(EnemyView ene)
    {
        yield return new WaitForSeconds(2);
        ene.GetComponent<CapsuleCollider2D>().enabled = true;
    }
    /// <summary>
    /// The chapter comes from PlayerPrefs and is 0 when the key is unset. The level argument
    /// indexes that chapter's "level" array directly.
    /// </summary>
    void CreateLevel(int level)
    {
        string json = string.Empty;
        TextAsset txt = Resources.Load("leveldata") as TextAsset;
        if (txt != null)
        {
            json = txt.ToString();
        }
        jsonvalueLevel = JsonMapper.ToObject(json);
        int chapter = PlayerPrefs.GetInt(UIConstant.GlobalData.chapterCurrent);

        JsonData valLevel = jsonvalueLevel["data"]["chapter"][chapter]["level"][level];
        levelData.idLevel = Utils.GetInt(valLevel["id"].ToString());
        levelData.soBoss = Utils.GetInt(valLevel["soboss"].ToString());
        levelData.firstMatchBonus = Utils.GetInt(valLevel["firstbonus"].ToString());
        levelData.maxWave = Utils.GetInt(valLevel["soWave"].ToString());
        MaxWave = levelData.maxWave;
        soBoss = levelData.soBoss;
        firstBonusMatch = levelData.firstMatchBonus;
        gameManager.formInfor.countBoss.text = soBoss.ToString();
        // Each "idBoss" entry becomes an Enemy model, which is added to levelData.lstEnemy without
        // clearing it first, and also becomes an instantiated EnemyView carrying a copy of those
        // values.
        for (int i = 0; i < valLevel["idBoss"].Count; i++)
        {
            int id = Utils.GetInt(valLevel["idBoss"][i]["idEnemy"].ToString());
            Enemy ene = CreateEnemy(id);
            ene.normalrate = Utils.GetFloat(valLevel["idBoss"][i]["normalrate"].ToString());
            ene.attackrate = Utils.GetFloat(valLevel["idBoss"][i]["attackrate"].ToString());
            ene.canMove = Utils.GetInt(valLevel["idBoss"][i]["canMove"].ToString());
            ene.wave = Utils.GetInt(valLevel["idBoss"][i]["wave"].ToString());
            ene.posFirstStart = Utils.GetInt(valLevel["idBoss"][i]["indexpos"].ToString());
            ene.Dame = valLevel["idBoss"][i]["dame"].ToString();
            ene.health = Utils.GetInt(valLevel["idBoss"][i]["health"].ToString());
            ene.mana = Utils.GetInt(valLevel["idBoss"][i]["mana"].ToString());
            ene.PercentSkill = valLevel["idBoss"][i]["percentSkill"].ToString();
            levelData.lstEnemy.Add(ene);

            GameObject objEnemy = Utils.CreateObjectFromResource("Pre_Enemy/" + ene.name, gameManager.PosStartEnemy);
            Utils.SetParent(objEnemy, obj_LstEnemy);
            EnemyView enemyView = objEnemy.GetComponent<EnemyView>();
            enemyView.enemy = ene;
            enemyView.indexInList = i;
            enemyView.ID = ene.id;
            enemyView.canMove = ene.canMove;
            enemyView.Wave = ene.wave;
            enemyView.indexPosFirst = ene.posFirstStart;
            enemyView.percentSkill = ene.PercentSkill;

            enemyView.Dame = ene.Dame;
            // PercentSkill uses the same three-part "a-b-c" format as Dame.
            string[] arrpercentSkill = ene.PercentSkill.Split('-');
            enemyView.PercentSkill1 = Utils.GetInt(arrpercentSkill[0]);
            enemyView.PercentSkill2 = Utils.GetInt(arrpercentSkill[1]);
            enemyView.PercentSkill3 = Utils.GetInt(arrpercentSkill[2]);

            // HealthMax adds up the enemies of all waves, while the per-wave totals below are kept
            // apart for NextWave.
            _headHealthEnemyManager.HealthMax += ene.health;
            enemyView.normalRate = ene.normalrate;
            enemyView.attackRate = ene.attackrate;
            enemyView.heath = ene.health;
            enemyView.healthDefault = ene.health;
            enemyView.canMove = ene.canMove;
            // Skin overrides depend on the hero and the level. For hero 1 only ID 14 on level 30
            // changes. For hero 2, ID 15 gets a skin per level and "ssj_1" on any level not
            // listed.
            if (configManager.IndexHero == 1)
            {
                if (level == 30 && enemyView.ID == 14)
                {
                    enemyView.skeleton.Skeleton.SetSkin("ssj_5");
                }
            }
            else if (configManager.IndexHero == 2)
            {
                if (enemyView.ID == 15)
                {
                    switch (level)
                    {
                        case 4:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_2");
                            break;
                        case 19:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_4");
                            break;
                        case 22:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_3");
                            break;
                        case 30:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_5");
                            break;
                        case 35:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_6");
                            break;
                        case 40:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_10");
                            break;
                        case 41:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_12");
                            break;
                        case 42:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_14");
                            break;
                        default:
                            enemyView.skeleton.Skeleton.SetSkin("ssj_1");
                            break;
                    }
                }
            }
            objEnemy.transform.parent = obj_LstEnemy.transform;
            // Wave 1 enemies add straight into the live pooled health and mana, get their collider
            // enabled, and have their pet start attacking. Waves 2 and 3 only add to the manager's
            // totals, and their views are disabled until NextWave.
            switch (enemyView.Wave)
            {
                case 1:
                    string[] arrEN_dameSkill = ene.Dame.Split('-');
                    EN_dameSkill1 = Utils.GetInt(arrEN_dameSkill[0]);
                    EN_dameSkill2 = Utils.GetInt(arrEN_dameSkill[1]);
                    EN_dameSkill3 = Utils.GetInt(arrEN_dameSkill[2]);
                    _headHealthEnemyManager.count_BossWave1 += 1;
                    // Reassigned for each wave 1 enemy, so after the loop it equals the total wave
                    // 1 count.
                    Count_BossInWave = _headHealthEnemyManager.count_BossWave1;
                    _headHealthEnemyManager.HealthWave1 += ene.health;
                    _headHealthEnemyManager.ManaWave1 += ene.mana;
                    MaxHealthEnemy += ene.health;
                    HealthEnemy += ene.health;
                    maxManaEnemy += ene.mana;
                    ManaEnemy += ene.mana;
                    if (enemyView.ID == 19)
                    {
                        GameObject objpet = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyView.pos_Pet.position.x, enemyView.pos_Pet.position.y);
                        enemyView.pet = objpet;
                        objpet.GetComponent<PetAction>().StartAttack(enemyView);
                    }
                    enemyView.GetComponent<CapsuleCollider2D>().enabled = true;
                    break;
                case 2:
                    _headHealthEnemyManager.HealthWave2 += ene.health;
                    _headHealthEnemyManager.ManaWave2 += ene.mana;
                    _headHealthEnemyManager.count_BossWave2 += 1;
                    if (enemyView.ID == 19)
                    {
                        GameObject objpet = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyView.pos_Pet.position.x, enemyView.pos_Pet.position.y);
                        enemyView.pet = objpet;
                    }
                    enemyView.enabled = false;
                    break;
                case 3:
                    _headHealthEnemyManager.HealthWave3 += ene.health;
                    _headHealthEnemyManager.ManaWave3 += ene.mana;
                    _headHealthEnemyManager.count_BossWave3 += 1;
                    if (enemyView.ID == 19)
                    {
                        GameObject objpet = Utils.CreateObjectFromPrefab(actionSkill.pet_Dragon, enemyView.pos_Pet.position.x, enemyView.pos_Pet.position.y);
                        enemyView.pet = objpet;
                    }
                    enemyView.enabled = false;
                    break;
            }

        }

    }
    /// <summary>
    /// idCharacter indexes both the JSON "character" array and lstHeroes_Pre, so the two must share
    /// one order.
    /// </summary>
    public void CreatePlayer(int idCharacter)
    {
        TextAsset txt = Resources.Load("datagame") as TextAsset;
        string json = txt.ToString();
        jsonvale = JsonMapper.ToObject(json);

        JsonData valuePlayer = jsonvale["character"][idCharacter];

        character.id = idCharacter;
        character.name = valuePlayer["name"].ToString();

        character.health = Utils.GetInt(valuePlayer["health"].ToString());
        float vipBonus = 0f;
        // At Vip 7 the bonus is 10% of base health and is added to both health and mana. For
        // example, health 1000 and mana 500 give a bonus of 100, so Health is 1100 and Mana is
        // 600. The Default values keep the base amounts without the bonus.
        if (configManager.Vip == 7)
        {
            vipBonus = character.health * 0.1f;
        }
        Health = character.health + vipBonus;
        MaxHealth = character.health + vipBonus;
        HealthDefault = character.health;

        character.mana = Utils.GetInt(valuePlayer["mana"].ToString());
        Mana = character.mana + vipBonus;
        MaxManaPL = character.mana + vipBonus;
        ManaDefault = character.mana;
        thePlayer = lstHeroes_Pre[idCharacter].Spawn(obj_LstPlayer.transform, gameManager.posStartPlayer);
        playerView = thePlayer.GetComponent<PlayerView>();
        character.block = Utils.GetInt(valuePlayer["block"].ToString());

        // Cleared so that a repeated call does not stack skills from an earlier hero.
        character.lstSkill.Clear();
        for (int i = 0; i < valuePlayer["skill"].Count; i++)
        {
            Skill skill = typesSkill.CreateSkill(character.id, Utils.GetInt(valuePlayer["skill"][i]["id"].ToString()));
            character.lstSkill.Add(skill);
        }


            // The stored level wins once it exists. On the first run the JSON level seeds
            // DataManager for later sessions.
            bool isCheckKey = DataManager.CheckHasKeyObject("characterlevel" + idCharacter);
            if (isCheckKey == false)
            {
                character.level = Utils.GetInt(valuePlayer["level"].ToString());
                DataManager.SetLevelCharacter(idCharacter, character.level);
            }
            else
            {
                character.level = DataManager.GetLevelCharacter(idCharacter);
            }
            // Before Start has run, the hero is moved onto its place. Afterwards, a respawn gets
            // eff_khienbaove and isShield for 2 seconds, cleared by DelayOffShield.
            if (isStarted == false)
            {
                Debug.Log("may lan");
                StartCoroutine(gameManager.MoveObjectTodir(thePlayer, gameManager.posCurrentPlayer, 2,0));
            }
            else
            {
                playerView.isShield = true;
                playerView.eff_khienbaove.SetActive(true);
                StartCoroutine(DelayOffShield(2f));
            }
        
    }
    IEnumerator DelayOffShield(float t)
    {
        yield return new WaitForSeconds(t);
        playerView.isShield = false;
        playerView.eff_khienbaove.SetActive(false);
    }
    /// <summary>
    /// Reads from jsonvale, so CreatePlayer must have loaded it first. idEnemy indexes the
    /// "levelEnemy" array.
    /// </summary>
    Enemy CreateEnemy(int idEnemy)
    {
        Enemy enemy = new Enemy();
        JsonData valueEnemy = jsonvale["levelEnemy"][idEnemy];
        enemy.id = idEnemy;
        enemy.name = valueEnemy["name"].ToString();


        for (int i = 0; i < valueEnemy["skill"].Count; i++)
        {
            Skill skill = typesSkill.SkillEnemy(idEnemy, Utils.GetInt(valueEnemy["skill"][i]["id"].ToString()));
            enemy.lstSkill.Add(skill);
        }
        return enemy;
    }
    public void OnClickSkill(int index)
    {
        // Skills fire only while the match is running, not over, and not during a map change.
        if (gameManager.isEndGame == false && gameManager.isStartGaming && isChangeMap == false)
        {
            playerView.ActionSkill(index);
        }
    }
    public enum CharacterEnum
    {
        KidGoku = 0,
        Songoku = 1,
        Vegeta = 2,
        KidTrunks = 3,
        Trunks = 4
    }
    /// <summary>
    /// Indexes 5 and 6 share limits. Any other index leaves xMin and xMax unchanged.
    /// </summary>
    public void SetBoundaryWithAspect(int index)
    {
        switch (index)
        {
            case 1:
                this.xMin = -6f;
                this.xMax = -2.24f;
                break;
            case 2:
                this.xMin = -6.8f;
                this.xMax = 3.24f;
                break;
            case 3:
                this.xMin = -7.27f;
                this.xMax = 1f;
                break;
            case 4:
                this.xMin = -8.19f;
                this.xMax = 4.43f;
                break;
            case 5:
            case 6:
                this.xMax = 1.26f;
                this.xMin = -8.88f;
                break;
        }
    }
    /// <summary>
    /// CheckNextWaveException sets this to false when it forces a wave change.
    /// </summary>
    public bool nextNormal;
    public GameObject obj_tu;
}
