using System.Linq;
using DragonWarrior2.Sound;
using Gameplay;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

// The GamePlay scene: one fight, its HUD, skill buttons and forms.
public static class GamePlayScene
{
    public static void Build()
    {
        Persistent.Build();
        Add<EventSystem>(Obj("EventSystem"));
        Add<SetAspectRatio>(Obj("SetAspectRatio"));
        Add<TimerManager>(Obj("TimerManager"));
        // Kept across scenes; the menu's loading form removes the old one before a match.
        if (LoadSceneManager.current == null)
        {
            Add<LoadSceneManager>(Obj("LoadSceneManager"));
        }

        // The camera: shake, broken-glass filter, and the shake effect HandlerEnemy switches (child 0).
        GameObject camObj = Obj("Main Camera");
        camObj.tag = "MainCamera";
        camObj.transform.position = new Vector3(0f, 0f, -10f);
        Camera cam = Add<Camera>(camObj);
        Obj("eff_shake", camObj.transform, false);
        CameraShake camShake = Add<CameraShake>(camObj);
        CameraFilterPack_TV_BrokenGlass broken = Add<CameraFilterPack_TV_BrokenGlass>(camObj);
        broken.enabled = false;

        // Sounds: result sounds (ListSound), UI sounds, boss effects and voices.
        ListSound listSound = Add<ListSound>(Obj("ListSound"));
        listSound.soundUI = Enumerable.Range(0, 6).Select(i => Child<AudioSource>(listSound.transform, "sound_" + i)).ToArray();
        SoundUI soundUI = Add<SoundUI>(Obj("SoundUI"));
        soundUI.audioSource = Add<AudioSource>(soundUI.gameObject);
        soundUI.lstSoundUi = new AudioClip[8];
        SoundEffectEnemy soundEffect = Add<SoundEffectEnemy>(Obj("SoundEffectEnemy"));
        soundEffect.audioSource = Add<AudioSource>(soundEffect.gameObject);
        soundEffect.lstSound = new AudioClip[9];
        VoiceEnemy voice = Add<VoiceEnemy>(Obj("VoiceEnemy"));
        voice.audioSource = Add<AudioSource>(voice.gameObject);
        voice.lstSound = new AudioClip[5];

        HealthEnemyManager health = Add<HealthEnemyManager>(Obj("HealthEnemyManager"));

        // The object EnemyView finds by name. GameView goes first: its Start readies the managers
        // GameManager.Start uses through GameView.GameStart.
        GameObject main = Obj("GameManager");
        GameView view = Add<GameView>(main);
        Add<RandomByWeight>(main);
        view.typesSkill = Add<TypeSkill>(main);
        view.actionSkill = ActionSkill(main);
        // The HUD's Start empties the bars that GameManager.Start then fills, so it comes first.
        Transform canvas = Obj("Canvas").transform;
        FormInfor hud = Hud(canvas, view);
        GameManager gm = Add<GameManager>(main);
        view.cam = cam;
        view.camShake = camShake;
        view.gameManager = gm;
        view._headHealthEnemyManager = health;
        view.eventAnimator = Child<EventAnimator>(main.transform, "EventAnimator");
        view.eventAnimator.obj_Eff = Obj("obj_Eff", view.eventAnimator.transform, false);
        view.obj_LstPlayer = Obj("LstPlayer", main.transform);
        view.obj_LstEnemy = Obj("LstEnemy", main.transform);
        // The three boss slots (leveldata indexpos 0-2), right of the hero.
        view.lstPosEnemy = new[] { new Vector3(5f, 0f, 0f), new Vector3(6.5f, 2.5f, 0f), new Vector3(6.5f, -2.5f, 0f) };
        // By GameView.CharacterEnum, as datagame's "character".
        view.lstHeroes_Pre = new[] { "KidGoku", "Songoku", "Vegeta", "KidTrunks", "Trunks" }.Select(h => Load("Pre_Hero/" + h)).ToArray();

        gm.gameView = view;
        gm.soundUI = soundUI;
        gm.soundEffectEnemy = soundEffect;
        gm.voiceEnemy = voice;
        gm.camera_Broken = broken;
        gm.countPercent_HealthEN = 10;
        gm.lstCostGoku = MenuScene.CostGoku;

        // The canvas: HUD, buttons, then the forms (closed) in the order they stack; the guide, sale
        // offer, coin shop, tab bar, daily tasks and tutorials are the menu's.
        gm.formInfor = hud;
        gm.txt_Gold = Child<Text>(hud.transform, "txt_Gold");
        gm.txt_Beans = Child<Text>(hud.transform, "txt_Beans");
        gm.btnManager = Buttons(canvas, view, gm);
        gm.btn_SaleHeroes = Child<Button>(canvas, "btn_SaleHeroes", false);
        gm.popupInfor = Popup<PopupInfor>(canvas, "PopupInfor", "Your Purchase was successful");
        gm.formTitle = Title(canvas, view, gm);
        gm.formSaveMe = SaveMe(canvas);
        gm.formEndGame = EndGame(canvas);
        gm.formBean = Form<FormBean>(canvas, "FormBean");
        gm.formUnlockVegeta = Form<FormUnlockVegeta>(canvas, "FormUnlockVegeta");
        gm.formDownload = Wire(Form<FormDownload>(canvas, "FormDownload"));
        gm.formRate = Form<FormRate>(canvas, "FormRate");
        gm.formGuide = MenuScene.Guide(canvas);
        gm.formBuyHeroes = MenuScene.Sales(canvas, gm.formGuide);
        gm.formShops = MenuScene.Coins(canvas, gm.popupInfor);
        gm.formTabs = MenuScene.Tab(canvas, null);
        gm.formTutorials = Form<FormTutorial>(canvas, "FormTutorial");
        gm.formTutorials.btnSkip = Child<Button>(gm.formTutorials.transform, "btnSkip", false);
        Wire(gm.formTutorials);
        gm.formDaily = MenuScene.Daily(canvas);
        gm.formTuts = MenuScene.Tut(canvas);
        gm.formLoadingGame = Form<FormLoadingGame>(canvas, "FormLoadingGame");
        gm.formLoadingGame.isLoadingScene = true;
        gm.loadingIAP = Obj("loadingIAP", canvas, false);
        // Shown on a first clear: the gem bonus (1 is its number).
        gm.lstBonus = Enumerable.Range(0, 3).Select(i => Obj("bonus_" + i, gm.formEndGame.transform, false)).ToArray();
        Add<Text>(gm.lstBonus[1]);

        // A coin flies in from the right every 40 s.
        RandomInsCoin coin = Add<RandomInsCoin>(Obj("RandomInsCoin"));
        coin.pos = Obj("pos", coin.transform);
        coin.pos.transform.position = new Vector3(12f, 0f, 0f);
        coin.obj_Coin = Load("Pre_Effect/Coin");
        // The clear-stage image waits hidden and transparent for its fade-in.
        GameStateManager state = Add<GameStateManager>(Obj("GameStateManager", canvas));
        state.imageLoading = Child<Image>(state.transform, "imageLoading", false);
        state.imageLoading.color = new Color(0f, 0f, 0f, 0f);
    }

    static ActionSkill ActionSkill(GameObject main)
    {
        ActionSkill action = Add<ActionSkill>(main);
        action.lstHit_EnemyByGoku = new[] { Load("Pre_Effect/Hit_Normal"), Load("Pre_Effect/Hit_Special"), Load("Pre_Effect/Hit_Death"), Load("Pre_Effect/Hit_Melee") };
        action.eff_coins = Load("Pre_Effect/Coins");
        action.pet_Dragon = Load("Pre_Effect/Pet_Dragon");
        action.eff_RegenHealth = Load("Pre_Effect/RegenHealth");
        action.eff_transformKid = Load("Pre_Effect/TransformKid");
        action.lstSkillEnemy1 = Enumerable.Range(0, 3).Select(i => Load("Pre_Skill/Boss_" + i)).ToArray();
        action.lstSkillPlayer = Enumerable.Range(0, 7).Select(i => Load("Pre_Skill/Player_" + i)).ToArray();
        return action;
    }

    static GameObject Load(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    // The HUD: bars, avatar, boss count, combo, not-enough-mana note, VIP badges, gold and beans.
    static FormInfor Hud(Transform canvas, GameView view)
    {
        FormInfor hud = Child<FormInfor>(canvas, "FormInfor");
        hud._gameView = view;
        hud.obj_hitCombo = Obj("obj_hitCombo", hud.transform, false);
        hud.animHitCombo = Add<Animator>(hud.obj_hitCombo);
        hud.animHitCombo.DefineState("hitcomboanim", ("EndScaleHitCombo", 0.3f));
        Add<AnimEvent>(hud.obj_hitCombo);
        hud.txt_countHitCombo = Child<Text>(hud.obj_hitCombo.transform, "txt_countHitCombo");
        hud.ObjNotMana = Obj("ObjNotMana", hud.transform, false);
        Label(hud.ObjNotMana.transform, "txt", "Not enough mana");
        hud.sprs_Goku = Sprites("avt_goku");
        hud.sprs_Vegeta = Sprites("avt_vegeta");
        hud.lstImgVips = Enumerable.Range(1, 7).Select(i => Obj("vip_" + i, hud.transform, false)).ToArray();
        return Wire(hud);
    }

    // The skill bar: each button taps GameView.OnClickSkill with PlayerView's index.
    static ButtonManager Buttons(Transform canvas, GameView view, GameManager gm)
    {
        ButtonManager bm = Child<ButtonManager>(canvas, "ButtonManager");
        bm.gameView = view;
        bm.gameManager = gm;
        bm.imgBar = Child<Image>(bm.transform, "imgBar");
        bm.btn_SkillMulti = SkillButton<ButtonMultiSkill>(bm.transform, "btn_SkillMulti", view, 0);
        bm.btn_SingleSkill = SkillButton<ButtonSingleSkill>(bm.transform, "btn_SingleSkill", view, 1);
        bm.btn_SpecialSkill_1 = SkillButton<ButtonSpecialSkill1>(bm.transform, "btn_SpecialSkill_1", view, 2);
        bm.btn_SpecialSkill_2 = SkillButton<ButtonSpecialSkill2>(bm.transform, "btn_SpecialSkill_2", view, 3);
        bm.btn_SpecialFinal = SkillButton<ButtonSkillFinal>(bm.transform, "btn_SpecialFinal", view, 4);
        bm.btn_AtkMelee = SkillButton<ButtonAtkMelee>(bm.transform, "btn_AtkMelee", view, 5);
        bm.btn_Transform = SkillButton<ButtonTransform>(bm.transform, "btn_Transform", view, 6);
        // The gold-loss note hides itself at the end of its clip.
        bm.animDecGold = Child<Animator>(bm.transform, "animDecGold", false);
        bm.animDecGold.DefineState("DecGoldAni", ("EndDecGold", 1f));
        Add<AnimEvent>(bm.animDecGold.gameObject);
        return bm;
    }

    static T SkillButton<T>(Transform parent, string name, GameView view, int index) where T : ButtonSkillBase
    {
        T btn = Child<T>(parent, name);
        btn.imgBtn = Add<Image>(btn.gameObject);
        btn.spr_Active = Spr(name + "_on");
        btn.spr_Inactive = Spr(name + "_off");
        Add<Button>(btn.gameObject).onClick.AddListener(() => view.OnClickSkill(index));
        return btn;
    }

    static FormTitle Title(Transform canvas, GameView view, GameManager gm)
    {
        FormTitle title = Form<FormTitle>(canvas, "FormTitle");
        title._gameView = view;
        title._gameManager = gm;
        // FormTitle.StartInit starts the fight 2 s after the title opens, the job of the start
        // banner's clip (AnimEvent.EndStartAnim), so the banner never plays and has no clip.
        title.m_TitleStart = Child<Animator>(title.transform, "m_TitleStart", false);
        title.m_TitleWin = Child<Animator>(title.transform, "m_TitleWin", false);
        title.m_TitleLose = Child<Animator>(title.transform, "m_TitleLose", false);
        return Wire(title);
    }

    static FormSaveMe SaveMe(Transform canvas)
    {
        FormSaveMe save = Form<FormSaveMe>(canvas, "FormSaveMe");
        save.sprBtn = Sprites("btn_video_off", "btn_video_on");
        save.gold_Add = 5;
        save.txt_NotEnoughCoins = Obj("txt_NotEnoughCoins", save.transform, false);
        Add<Animator>(save.txt_NotEnoughCoins);
        return Wire(save);
    }

    static FormEndGame EndGame(Transform canvas)
    {
        FormEndGame end = Form<FormEndGame>(canvas, "FormEndGame");
        end.sprTitles = Sprites("title_lose", "title_win");
        end.sprHero = Sprites("goku_lose", "goku_win");
        end.sprVegeta = Sprites("vegeta_lose", "vegeta_win");
        end.btn_VideoCoin = Child<Button>(end.transform, "btn_VideoCoin", false);
        end.img_chugnnhan = Child<Image>(end.transform, "img_chugnnhan", false);
        Add<Animator>(end.img_chugnnhan.gameObject);
        end.img_Notify = Child<Image>(end.transform, "img_Notify", false);
        return Wire(end);
    }
}
