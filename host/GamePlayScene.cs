using DragonWarrior2.Sound;
using Gameplay;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The GamePlay scene: one fight, its HUD, skill buttons and forms.
public static class GamePlayScene
{
    public static void Build()
    {
        Persistent.Build();
        SceneKit.Add<EventSystem>(SceneKit.Obj("EventSystem"));
        SceneKit.Add<SetAspectRatio>(SceneKit.Obj("SetAspectRatio"));
        SceneKit.Add<TimerManager>(SceneKit.Obj("TimerManager"));
        // Kept across scenes; the menu's loading form removes the old one before a match.
        if (LoadSceneManager.current == null)
        {
            SceneKit.Add<LoadSceneManager>(SceneKit.Obj("LoadSceneManager"));
        }

        // The camera: shake, broken-glass filter, and the shake effect HandlerEnemy switches (child 0).
        GameObject camObj = SceneKit.Obj("Main Camera");
        camObj.tag = "MainCamera";
        camObj.transform.position = new Vector3(0f, 0f, -10f);
        Camera cam = SceneKit.Add<Camera>(camObj);
        SceneKit.Obj("eff_shake", camObj.transform, false);
        CameraShake camShake = SceneKit.Add<CameraShake>(camObj);
        CameraFilterPack_TV_BrokenGlass broken = SceneKit.Add<CameraFilterPack_TV_BrokenGlass>(camObj);
        broken.enabled = false;

        // Sounds: result sounds (ListSound), UI sounds, boss effects and voices.
        ListSound listSound = SceneKit.Add<ListSound>(SceneKit.Obj("ListSound"));
        listSound.soundUI = new AudioSource[6];
        for (int i = 0; i < 6; i++)
        {
            listSound.soundUI[i] = SceneKit.Child<AudioSource>(listSound.transform, "sound_" + i);
        }
        SoundUI soundUI = SceneKit.Add<SoundUI>(SceneKit.Obj("SoundUI"));
        soundUI.audioSource = SceneKit.Add<AudioSource>(soundUI.gameObject);
        soundUI.lstSoundUi = new AudioClip[8];
        SoundEffectEnemy soundEffect = SceneKit.Add<SoundEffectEnemy>(SceneKit.Obj("SoundEffectEnemy"));
        soundEffect.audioSource = SceneKit.Add<AudioSource>(soundEffect.gameObject);
        soundEffect.lstSound = new AudioClip[9];
        VoiceEnemy voice = SceneKit.Add<VoiceEnemy>(SceneKit.Obj("VoiceEnemy"));
        voice.audioSource = SceneKit.Add<AudioSource>(voice.gameObject);
        voice.lstSound = new AudioClip[5];

        HealthEnemyManager health = SceneKit.Add<HealthEnemyManager>(SceneKit.Obj("HealthEnemyManager"));

        // The object EnemyView finds by name. GameView goes first: its Start readies the managers
        // GameManager.Start uses through GameView.GameStart.
        GameObject main = SceneKit.Obj("GameManager");
        GameView view = SceneKit.Add<GameView>(main);
        SceneKit.Add<RandomByWeight>(main);
        view.typesSkill = SceneKit.Add<TypeSkill>(main);
        view.actionSkill = ActionSkill(main);
        // The HUD's Start empties the bars that GameManager.Start then fills, so it comes first.
        Transform canvas = SceneKit.Obj("Canvas").transform;
        FormInfor hud = Hud(canvas, view);
        GameManager gm = SceneKit.Add<GameManager>(main);
        view.cam = cam;
        view.camShake = camShake;
        view.gameManager = gm;
        view._headHealthEnemyManager = health;
        view.bgManager = SceneKit.Child<BackgroundManager>(main.transform, "Background");
        view.eventAnimator = SceneKit.Child<EventAnimator>(main.transform, "EventAnimator");
        view.eventAnimator.obj_Eff = SceneKit.Obj("obj_Eff", view.eventAnimator.transform, false);
        view.txt_dame = SceneKit.Child<TextRenderUGUI>(main.transform, "txt_dame");
        view.txt_dame.txtPrefab = Load("Pre_Effect/TxtDame");
        view.obj_LstPlayer = SceneKit.Obj("LstPlayer", main.transform);
        view.obj_LstEnemy = SceneKit.Obj("LstEnemy", main.transform);
        // The three boss slots (leveldata indexpos 0-2), right of the hero.
        view.lstPosEnemy = new[] { new Vector3(5f, 0f, 0f), new Vector3(6.5f, 2.5f, 0f), new Vector3(6.5f, -2.5f, 0f) };
        view.lstBg = new Sprite[0];
        // By GameView.CharacterEnum, as datagame's "character".
        string[] heroes = { "KidGoku", "Songoku", "Vegeta", "KidTrunks", "Trunks" };
        view.lstHeroes_Pre = new GameObject[heroes.Length];
        for (int i = 0; i < heroes.Length; i++)
        {
            view.lstHeroes_Pre[i] = Load("Pre_Hero/" + heroes[i]);
        }

        gm.gameView = view;
        gm.petController = SceneKit.Child<PetController>(main.transform, "PetController");
        gm.soundUI = soundUI;
        gm.soundEffectEnemy = soundEffect;
        gm.voiceEnemy = voice;
        gm.camera_Broken = broken;
        gm.countPercent_HealthEN = 10;
        gm.lstCostGoku = MenuScene.CostGoku;
        gm.lstMusic = new AudioClip[0];

        // The canvas: HUD, buttons, then the forms (closed) in the order they stack.
        gm.formInfor = hud;
        gm.txt_Gold = SceneKit.Child<Text>(hud.transform, "txt_Gold");
        gm.txt_Beans = SceneKit.Child<Text>(hud.transform, "txt_Beans");
        gm.btnManager = Buttons(canvas, view, gm);
        gm.btn_SaleHeroes = SceneKit.Child<Button>(canvas, "btn_SaleHeroes", false);
        gm.popupInfor = Popup(canvas);
        gm.formTitle = Title(canvas, view, gm);
        gm.formSaveMe = SaveMe(canvas);
        gm.formEndGame = EndGame(canvas);
        gm.formBean = Form<FormBean>(canvas, "FormBean");
        gm.formUnlockVegeta = Form<FormUnlockVegeta>(canvas, "FormUnlockVegeta");
        gm.formDownload = SceneKit.Wire(Form<FormDownload>(canvas, "FormDownload"), false);
        gm.formRate = Form<FormRate>(canvas, "FormRate");
        gm.formGuide = Guide(canvas);
        gm.formBuyHeroes = BuySales(canvas, gm.formGuide);
        gm.formShops = Coins(canvas, gm.popupInfor);
        gm.formTabs = Tabs(canvas);
        gm.formTutorials = Tutorial(canvas);
        gm.formDaily = Daily(canvas, gm.popupInfor);
        gm.formTuts = Tut(canvas);
        gm.formLoadingGame = Form<FormLoadingGame>(canvas, "FormLoadingGame");
        gm.formLoadingGame.isLoadingScene = true;
        gm.formLoadingGame.nameSceneWantLoad = "Menu";
        gm.loadingIAP = SceneKit.Obj("loadingIAP", canvas, false);
        // Shown on a first clear: the gem bonus (1 is its number).
        gm.lstBonus = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            gm.lstBonus[i] = SceneKit.Obj("bonus_" + i, gm.formEndGame.transform, false);
        }
        SceneKit.Add<Text>(gm.lstBonus[1]);

        // A coin flies in from the right every 40 s.
        RandomInsCoin coin = SceneKit.Add<RandomInsCoin>(SceneKit.Obj("RandomInsCoin"));
        coin.pos = SceneKit.Obj("pos", coin.transform);
        coin.pos.transform.position = new Vector3(12f, 0f, 0f);
        coin.obj_Coin = Load("Pre_Effect/Coin");
        // The clear-stage image waits hidden and transparent for its fade-in.
        GameStateManager state = SceneKit.Add<GameStateManager>(SceneKit.Obj("GameStateManager", canvas));
        state.imageLoading = SceneKit.Child<Image>(state.transform, "imageLoading", false);
        state.imageLoading.color = new Color(0f, 0f, 0f, 0f);
    }

    static ActionSkill ActionSkill(GameObject main)
    {
        ActionSkill action = SceneKit.Add<ActionSkill>(main);
        action.lstHit_EnemyByGoku = new[] { Load("Pre_Effect/Hit_Normal"), Load("Pre_Effect/Hit_Special"), Load("Pre_Effect/Hit_Death"), Load("Pre_Effect/Hit_Melee") };
        action.eff_coins = Load("Pre_Effect/Coins");
        action.pet_Dragon = Load("Pre_Effect/Pet_Dragon");
        action.eff_RegenHealth = Load("Pre_Effect/RegenHealth");
        action.eff_transformKid = Load("Pre_Effect/TransformKid");
        action.lstSkillEnemy1 = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            action.lstSkillEnemy1[i] = Load("Pre_Skill/Boss_" + i);
        }
        action.lstSkillPlayer = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            action.lstSkillPlayer[i] = Load("Pre_Skill/Player_" + i);
        }
        return action;
    }

    static GameObject Load(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    // A closed form with its canvas group.
    static T Form<T>(Transform parent, string name) where T : FormBase
    {
        T form = SceneKit.Child<T>(parent, name, false);
        form.cgForm = SceneKit.Add<CanvasGroup>(form.gameObject);
        form.cgForm.alpha = 0f;
        return form;
    }

    static Sprite Spr(string name)
    {
        return new Sprite { name = name };
    }

    // The HUD: bars, avatar, boss count, combo, not-enough-mana note, VIP badges, gold and beans.
    static FormInfor Hud(Transform canvas, GameView view)
    {
        FormInfor hud = SceneKit.Child<FormInfor>(canvas, "FormInfor");
        hud._gameView = view;
        hud.obj_hitCombo = SceneKit.Obj("obj_hitCombo", hud.transform, false);
        hud.animHitCombo = SceneKit.Add<Animator>(hud.obj_hitCombo);
        hud.animHitCombo.DefineState("hitcomboanim", ("EndScaleHitCombo", 0.3f));
        SceneKit.Add<AnimEvent>(hud.obj_hitCombo);
        hud.txt_countHitCombo = SceneKit.Child<Text>(hud.obj_hitCombo.transform, "txt_countHitCombo");
        hud.ObjNotMana = SceneKit.Obj("ObjNotMana", hud.transform, false);
        SceneKit.Child<Text>(hud.ObjNotMana.transform, "txt").text = "Not enough mana";
        hud.sprs_Goku = new[] { Spr("avt_goku") };
        hud.sprs_Vegeta = new[] { Spr("avt_vegeta") };
        hud.lstImgVips = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            hud.lstImgVips[i] = SceneKit.Obj("vip_" + (i + 1), hud.transform, false);
        }
        SceneKit.Wire(hud, false);
        return hud;
    }

    // The skill bar: each button taps GameView.OnClickSkill with PlayerView's index.
    static ButtonManager Buttons(Transform canvas, GameView view, GameManager gm)
    {
        ButtonManager bm = SceneKit.Child<ButtonManager>(canvas, "ButtonManager");
        bm.gameView = view;
        bm.gameManager = gm;
        bm.imgBar = SceneKit.Child<Image>(bm.transform, "imgBar");
        bm.btn_SkillMulti = SkillButton<ButtonMultiSkill>(bm.transform, "btn_SkillMulti", view, 0);
        bm.btn_SingleSkill = SkillButton<ButtonSingleSkill>(bm.transform, "btn_SingleSkill", view, 1);
        bm.btn_SpecialSkill_1 = SkillButton<ButtonSpecialSkill1>(bm.transform, "btn_SpecialSkill_1", view, 2);
        bm.btn_SpecialSkill_2 = SkillButton<ButtonSpecialSkill2>(bm.transform, "btn_SpecialSkill_2", view, 3);
        bm.btn_SpecialFinal = SkillButton<ButtonSkillFinal>(bm.transform, "btn_SpecialFinal", view, 4);
        bm.btn_AtkMelee = SkillButton<ButtonAtkMelee>(bm.transform, "btn_AtkMelee", view, 5);
        bm.btn_Transform = SkillButton<ButtonTransform>(bm.transform, "btn_Transform", view, 6);
        Button beans = SceneKit.Child<Button>(bm.transform, "btn_Beans");
        beans.onClick.AddListener(bm.OnClickUseBeans);
        // The gold-loss note hides itself at the end of its clip.
        bm.animDecGold = SceneKit.Child<Animator>(bm.transform, "animDecGold", false);
        bm.animDecGold.DefineState("DecGoldAni", ("EndDecGold", 1f));
        SceneKit.Add<AnimEvent>(bm.animDecGold.gameObject);
        return bm;
    }

    static T SkillButton<T>(Transform parent, string name, GameView view, int index) where T : ButtonSkillBase
    {
        T btn = SceneKit.Child<T>(parent, name);
        btn.imgBtn = SceneKit.Add<Image>(btn.gameObject);
        btn.spr_Active = Spr(name + "_on");
        btn.spr_Inactive = Spr(name + "_off");
        if (view != null)
        {
            SceneKit.Add<Button>(btn.gameObject).onClick.AddListener(() => view.OnClickSkill(index));
        }
        return btn;
    }

    // The info popup: messages with an OK button.
    static PopupInfor Popup(Transform canvas)
    {
        PopupInfor popup = SceneKit.Wire(SceneKit.Child<PopupInfor>(canvas, "PopupInfor", false), false);
        popup.obj_Success.SetActive(false);
        popup.btnYes.gameObject.SetActive(false);
        popup.btnNo.gameObject.SetActive(false);
        popup.btnOk.onClick.AddListener(popup.OnClickOk);
        return popup;
    }

    static FormTitle Title(Transform canvas, GameView view, GameManager gm)
    {
        FormTitle title = Form<FormTitle>(canvas, "FormTitle");
        title._gameView = view;
        title._gameManager = gm;
        // The game never shows or plays the start banner: FormTitle.StartInit starts the fight
        // 2 s after the title opens, the job of AnimEvent.EndStartAnim, so the banner's clip
        // (EndStartAnim, VoiceStart) is not defined and the fight never starts twice.
        title.m_TitleStart = SceneKit.Child<Animator>(title.transform, "m_TitleStart", false);
        SceneKit.Add<AnimEvent>(title.m_TitleStart.gameObject);
        title.m_TitleWin = SceneKit.Child<Animator>(title.transform, "m_TitleWin", false);
        title.m_TitleLose = SceneKit.Child<Animator>(title.transform, "m_TitleLose", false);
        return SceneKit.Wire(title, false);
    }

    static FormSaveMe SaveMe(Transform canvas)
    {
        FormSaveMe save = Form<FormSaveMe>(canvas, "FormSaveMe");
        save.sprBtn = new[] { Spr("btn_video_off"), Spr("btn_video_on") };
        save.gold_Add = 5;
        save.txt_NotEnoughCoins = SceneKit.Obj("txt_NotEnoughCoins", save.transform, false);
        SceneKit.Add<Animator>(save.txt_NotEnoughCoins);
        return SceneKit.Wire(save, false);
    }

    static FormEndGame EndGame(Transform canvas)
    {
        FormEndGame end = Form<FormEndGame>(canvas, "FormEndGame");
        end.sprTitles = new[] { Spr("title_lose"), Spr("title_win") };
        end.sprHero = new[] { Spr("goku_lose"), Spr("goku_win") };
        end.sprVegeta = new[] { Spr("vegeta_lose"), Spr("vegeta_win") };
        end.lstGeAnim = new GEAnim[0];
        end.btn_VideoCoin = SceneKit.Child<Button>(end.transform, "btn_VideoCoin", false);
        end.img_chugnnhan = SceneKit.Child<Image>(end.transform, "img_chugnnhan", false);
        SceneKit.Add<Animator>(end.img_chugnnhan.gameObject);
        end.img_Notify = SceneKit.Child<Image>(end.transform, "img_Notify", false);
        return SceneKit.Wire(end, false);
    }

    static FormGuide Guide(Transform canvas)
    {
        FormGuide guide = Form<FormGuide>(canvas, "FormGuide");
        guide.lst_Btn = new[] { SceneKit.Child<Button>(guide.transform, "btn_FreeCoins"), SceneKit.Child<Button>(guide.transform, "btn_Shop"), SceneKit.Child<Button>(guide.transform, "btn_ShopIngame", false) };
        return SceneKit.Wire(guide, false);
    }

    static FormBuySales BuySales(Transform canvas, FormGuide guide)
    {
        FormBuySales sales = Form<FormBuySales>(canvas, "FormBuySales");
        sales.lstCostGoku = MenuScene.CostGoku;
        sales.formGuide = guide;
        return SceneKit.Wire(sales, false);
    }

    // The coin shop in a match: gold, gem and bean packs (store ids 0-7, 14-21, 8-13), remove ads.
    static FormCoins Coins(Transform canvas, PopupInfor popup)
    {
        FormCoins shop = Form<FormCoins>(canvas, "FormCoins");
        shop.popInfor = popup;
        // The menu shop's prices and packs.
        shop.lstIAP = MenuScene.PriceIAP;
        shop.lstGold = MenuScene.PackGold;
        shop.lstGem = MenuScene.PackGem;
        shop.lstBeansAdd = MenuScene.PackBeans;
        shop.lstGoldAddbeans = MenuScene.PackBeansGold;
        // Tabs 0 gold, 1 gems, 2 beans, 3 remove ads, each with its scroll of packs.
        string[] tabs = { "gold", "gems", "beans", "removeads" };
        shop.tabs = new Image[4];
        shop.sprTabs_NotSelect = new Sprite[4];
        shop.sprTabs_Select = new Sprite[4];
        shop.lstScrolls = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            shop.tabs[i] = SceneKit.Child<Image>(shop.transform, "tab_" + tabs[i]);
            shop.sprTabs_NotSelect[i] = Spr("tab_" + tabs[i]);
            shop.sprTabs_Select[i] = Spr("tab_" + tabs[i] + "_selected");
            shop.lstScrolls[i] = SceneKit.Obj("scroll_" + tabs[i], shop.transform, false);
        }
        Transform gold = shop.lstScrolls[0].transform;
        shop.lstTextOnce = Texts(gold, "txtOnce_", 8);
        shop.lstTextDefault = Texts(gold, "txtDefault_", 8);
        shop.lstTextEarning = Texts(gold, "txtEarning_", 8);
        shop.lstImg_Locks = Images(gold, "imgLock_", 8);
        Transform gems = shop.lstScrolls[1].transform;
        shop.LsTextGemOnce = Texts(gems, "txtOnce_", 8);
        shop.lstTextDefault_gem = Texts(gems, "txtDefault_", 8);
        shop.lstTextEarn_Gem = Texts(gems, "txtEarning_", 8);
        shop.lstImg_LockGem = Images(gems, "imgLock_", 8);
        shop.txtCoinAddbean = Texts(shop.lstScrolls[2].transform, "txtCoinAddbean_", 6);
        Transform ads = shop.lstScrolls[3].transform;
        shop.pack_removeadsDay = SceneKit.Child<Button>(ads, "pack_removeadsDay").gameObject;
        shop.pack_removeadsWeek = SceneKit.Child<Button>(ads, "pack_removeadsWeek").gameObject;
        shop.pack_removeadsMonth = SceneKit.Child<Button>(ads, "pack_removeadsMonth").gameObject;
        shop.obj_removeForever = SceneKit.Child<Button>(ads, "obj_removeForever").gameObject;
        shop.obj_DoubleCoin = SceneKit.Child<Button>(ads, "obj_DoubleCoin").gameObject;
        shop.obj_remove = SceneKit.Obj("obj_remove", ads, false);
        shop.obj_BeanVideo = SceneKit.Child<Button>(shop.lstScrolls[2].transform, "obj_BeanVideo", false).gameObject;
        shop.animCoins = SceneKit.Wire(SceneKit.Child<GEAnimCoins>(shop.transform, "animCoins"), false);
        shop.btnCloseIngame = SceneKit.Child<Button>(shop.transform, "btnCloseIngame", false);
        shop.obj_timeWatchVideo_coin = SceneKit.Obj("obj_timeWatchVideo_coin", shop.transform, false);
        shop.obj_timewatchVideo_bean = SceneKit.Obj("obj_timewatchVideo_bean", shop.transform, false);
        return SceneKit.Wire(shop, false);
    }

    static Text[] Texts(Transform parent, string prefix, int count)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++)
        {
            texts[i] = SceneKit.Child<Text>(parent, prefix + i);
        }
        return texts;
    }

    static Image[] Images(Transform parent, string prefix, int count)
    {
        Image[] images = new Image[count];
        for (int i = 0; i < count; i++)
        {
            images[i] = SceneKit.Child<Image>(parent, prefix + i);
        }
        return images;
    }

    // The money bar shown over the shop; no menu to go back to in a match.
    static FormTab Tabs(Transform canvas)
    {
        FormTab tab = Form<FormTab>(canvas, "FormTab");
        tab.spr_Back = Spr("btn_back");
        return SceneKit.Wire(tab, false);
    }

    static FormTutorial Tutorial(Transform canvas)
    {
        FormTutorial tut = Form<FormTutorial>(canvas, "FormTutorial");
        tut.btnSkip = SceneKit.Child<Button>(tut.transform, "btnSkip", false);
        return SceneKit.Wire(tut, false);
    }

    // Daily tasks: one row per DailyrewardData entry, children as RenderItemAll reads them.
    static FormDailyReward Daily(Transform canvas, PopupInfor popup)
    {
        FormDailyReward daily = Form<FormDailyReward>(canvas, "FormDailyReward");
        daily.popupInfor = popup;
        daily.lstSprType = new[] { Spr("icon_gold"), Spr("icon_gem") };
        daily.txt_Time = SceneKit.Child<Text>(daily.transform, "txt_Time", false);
        daily.geanimBottom = SceneKit.Child<GeAnimBottom>(daily.transform, "geanimBottom");
        SceneKit.Set(daily.geanimBottom, "lstAnim", new[] { SceneKit.Child<GEAnim>(daily.geanimBottom.transform, "bottom") });
        daily.lstItems = SceneKit.Obj("lstItems", daily.transform);
        for (int i = 0; i < 9; i++)
        {
            Transform row = SceneKit.Obj("item_" + i, daily.lstItems.transform).transform;
            SceneKit.Child<Image>(row, "bg");
            SceneKit.Child<Image>(row, "img_type");
            SceneKit.Child<Text>(row, "txt_des");
            Transform get = SceneKit.Obj("btn_get", row).transform;
            SceneKit.Child<Text>(get, "txt_progress");
            SceneKit.Child<Button>(get, "btn_claim");
            SceneKit.Child<Text>(row, "txt_value");
            SceneKit.Obj("img_claimed", row, false);
            SceneKit.Obj("progress", row);
        }
        return daily;
    }

    // The transform and heroes tutorial with its own transform button.
    static FormTut Tut(Transform canvas)
    {
        FormTut tut = Form<FormTut>(canvas, "FormTut");
        tut.btnTransform = SkillButton<ButtonTransform>(tut.transform, "btnTransform", null, 6);
        tut.btnHeroes = SceneKit.Child<Button>(tut.transform, "btnHeroes", false).gameObject;
        tut.btnUnlock = SceneKit.Obj("btnUnlock", tut.transform, false);
        tut.img_Che = SceneKit.Obj("img_Che", tut.transform, false);
        tut.hand_Scroll = SceneKit.Obj("hand_Scroll", tut.transform, false);
        tut.btnClick = SceneKit.Child<Button>(tut.transform, "btnClick", false);
        return tut;
    }
}
