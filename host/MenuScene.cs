/*
 * Builds the Menu scene's object tree in one pass. Build creates the persistent objects and the
 * UIManager, then every form, storing each one into the matching UIManager or form field, and
 * wires the result last. The private builders parent their forms under the static ui, so they can
 * run only after Build has set it. The public builders (Tab, Coins, Daily, Sales, Guide, Tut) take
 * their parent as an argument and serve the GamePlay scene as well. Several forms reuse objects
 * made earlier in Build, so its call order carries real dependencies, and the static tables give
 * costs and store prices indexed by level or purchase id.
 */
using System.Collections.Generic;
using System.Linq;
using I2.MiniGames;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using static SceneKit;

// The Menu scene as the scene file has it: objects, references, values and child order; and the
// forms the GamePlay scene has as well (guide, sale offer, coin shop, tab bar, daily tasks, tutorials).
public static class MenuScene
{
    // Transform costs by level index (level 1 is free); the fight's sale offer reads the same table.
    public static readonly int[] CostGoku = { 0, 1000, 2000, 3500, 5000, 7000, 9000, 12000, 15000, 18000, 22000, 26000, 30000, 35000, 40000, 46000, 52000, 60000, 70000, 80000 };
    /// <summary>
    /// Vegeta's transform costs, laid out like CostGoku with one entry per level index and index 0
    /// free; within this class only the hero shop reads it.
    /// </summary>
    static readonly int[] CostVegeta = { 0, 1500, 3000, 5000, 7000, 9500, 12000, 15000, 19000, 23000, 27000, 32000, 37000, 43000, 50000, 57000, 65000, 74000, 84000, 95000 };
    // Store prices in dollars by purchase id: gold 0-7, beans 8-13, gems 14-21, remove ads 22-25, double coins 26.
    static readonly int[] PriceIAP = { 1, 2, 3, 5, 10, 20, 50, 100, 1, 2, 3, 5, 10, 20, 1, 2, 3, 5, 10, 20, 50, 100, 1, 2, 5, 10, 3 };
    /// <summary>
    /// Beans per bean pack, for packs 0-5. Bean packs use purchase ids 8-13, so pack i sells
    /// PackBeans[i] beans at PriceIAP[8 + i]; for example, pack 2 gives 20 beans for $3.
    /// </summary>
    static readonly int[] PackBeans = { 5, 12, 20, 35, 75, 160 };

    /// <summary>
    /// The UIManager that Build creates. The private builders parent their forms under ui.transform
    /// and read forms it already holds, so calling them before Build sets it would throw a
    /// NullReferenceException.
    /// </summary>
    static UIManager ui;

    /// <summary>
    /// Order matters here. formGuide must exist before Sales and Shop take it, formcoins before
    /// FreeCoins reads its popup, formStoryPlay before its popupRemoveDown is copied, and
    /// formluckyWheel before MiniGame attaches to it. Persistent.Build runs ahead of the
    /// Find&lt;ConfigManager&gt; lookups.
    /// </summary>
    public static void Build()
    {
        Persistent.Build();
        // TimeDaily sits on its own root object and is handed to UIManager below as the daily gift
        // timer.
        TimeDaily timeDaily = Add<TimeDaily>(Obj("TimeDaily"));
        Add<SetAspectRatio>(Obj("SetAspectRatio"));
        ui = Add<UIManager>(Obj("UIManager"));
        // t is the parent for the forms and popups made below; only the capsule object itself ends
        // up at the scene root.
        Transform t = ui.transform;
        ui.timeDailyGift = timeDaily;
        ui.audioClick = Sound(t, "audioClick", "click");
        ui.audioMusic = Sound(t, "audioMusic", "menu_theme");
        ui.spriMusic = Sprites("music_off", "music_on");
        ui.spriSound = Sprites("sound_off", "sound_on");
        // The news page and the store panel are built as labels but stored as plain GameObjects;
        // img_light is an Obj whose third argument false leaves it inactive.
        ui.obj_PageNews = Label(t, "obj_PageNews", "What's new in 2.7: Vegeta's story, VIP rewards and the lucky wheel!", false).gameObject;
        ui.obj_panelIAP = Label(t, "obj_panelIAP", "Connecting to the store...", false).gameObject;
        ui.img_light = Obj("img_light", t, false);
        ui.img_HideTabs = Child<Image>(t, "img_HideTabs");

        // Shared by the forms that name them.
        ui.formGuide = Guide(t);
        // Daily takes only a parent, so the caller fills in its ConfigManager, as with FormCheat
        // further down.
        ui.formDailyReward = Daily(t);
        ui.formDailyReward.configManager = Find<ConfigManager>();
        ui.formVip = Vip();
        ui.formTab = Tab(t, ui);
        ui.formHome = Home();
        ui.formMenu = Menu();
        ui.formStoryPlay = Story();
        // UIManager keeps the same PopupRemoveDown that Story made inside the map form, not a
        // second one.
        ui.popupRemoveDown = ui.formStoryPlay.popupRemoveDown;
        // The purchase and video results show over any form.
        ui.formcoins = Coins(t, Popup<PopupInfor>(t, "PopupInforCoins", "Your Purchase was successful"));
        ui.formShop = Shop();
        ui.formFreeCoins = FreeCoins();
        ui.formluckyWheel = Wheel();
        ui.formAchievement = Achievements();
        // Sales receives the guide built at the start of Build, the same one the hero shop stores.
        ui.formBuySales = Sales(t, ui.formGuide);
        ui.formLeaderBoard = LeaderBoard();
        ui.formLoading = Loading();
        ui.formLoadingGame = Form<FormLoadingGame>(t, "FormLoadingGame", true);
        Label(ui.formLoadingGame.transform, "txt_loading", "Loading...");
        ui.formCheat = Form<FormCheat>(t, "FormCheat");
        // FormCheat gets its ConfigManager before Wire runs on it.
        ui.formCheat.configManager = Find<ConfigManager>();
        Wire(ui.formCheat);
        ui.formTut = Tut(t);
        // The controller is made as a child object of the wheel form, so the wheel must be built
        // first.
        ui.miniController = MiniGame(ui.formluckyWheel);
        // UIManager is wired only after every form field above has been set.
        Wire(ui);
        // The capsule form hangs under UIManager, while Capsule places the capsule object itself
        // at the scene root.
        Capsule(Form<FormCapsules>(t, "FormCapsules"));
    }

    // The start menu: logo and play button.
    static FormMenu Menu()
    {
        FormMenu menu = Form<FormMenu>(ui.transform, "FormMenu");
        menu.uiManager = ui;
        // The play button and the logo each get a GEAnim on the same object as the button or
        // image.
        menu.m_btnPlay = Add<GEAnim>(Tap(menu.transform, "m_btnPlay", "PLAY").gameObject);
        menu.m_imgLogo = Add<GEAnim>(Pic(menu.transform, "m_imgLogo", "logo").gameObject);
        return Wire(menu);
    }

    // Home: hero buttons (children by index: 0 picture, 1 selected, 2 name, 3 glow, 4 level, 5 shadow, 6 lock),
    // notice dots, sale banner and the settings panel with the sound and music buttons.
    static FormHome Home()
    {
        FormHome home = Form<FormHome>(ui.transform, "FormHome");
        home.UiManager = ui;
        home.img_hero = Pic(home.transform, "img_hero", "hero_goku");
        // img_FakeBack has no sprite and is handed below to the settings panel's SettingPanelClip
        // as its fakeBack.
        home.img_FakeBack = Pic(home.transform, "img_FakeBack", null, false);
        home.img_SaleShop = Pic(home.transform, "img_SaleShop", "sale_banner", false);
        home.txt_Sale = Label(home.img_SaleShop.transform, "txt_Sale", "");
        home.btnSaleHeroes = Tap(home.transform, "btnSaleHeroes", "SALE", false);
        home.notifi_Vip = Obj("notifi_Vip", home.transform, false);
        home.notifi_daily = Obj("notifi_daily", home.transform, false);
        home.notifi_archivement = Obj("notifi_archivement", home.transform, false);
        home.btn_Goku = HeroButton(home.transform, "btn_Goku", "Goku");
        home.btn_Vegeta = HeroButton(home.transform, "btn_Vegeta", "Vegeta");
        home.lst_ImgSelectGoku = Sprites("goku_idle", "goku_selected");
        home.lst_ImgSelectVegeta = Sprites("vegeta_idle", "vegeta_selected");
        home.popup_NotUnlock = Label(home.transform, "popup_NotUnlock", UIConstant.GlobalData.NotifiKillVegetaFirst).gameObject;
        home.pn_runSetting = Obj("pn_runSetting", home.transform, false);
        // The settings animator gets a CloseSetting state that raises EndCloseSetting at 0.5.
        ui.animPnSetting = Add<Animator>(home.pn_runSetting);
        ui.animPnSetting.DefineState("CloseSetting", ("EndCloseSetting", 0.5f));
        Add<SettingPanelClip>(home.pn_runSetting).fakeBack = home.img_FakeBack.gameObject;
        // The sound and music buttons are stored on UIManager, not FormHome, even though they sit
        // inside the home settings panel.
        ui.btnSound = Tap(home.pn_runSetting.transform, "btnSound", "SOUND");
        ui.btnMusic = Tap(home.pn_runSetting.transform, "btnMusic", "MUSIC");
        // Wire returns the object it was given, so the form is wired first and its animHome right
        // after.
        Wire(Wire(home).animHome);
        return home;
    }

    /// <summary>
    /// Builds children in the order the Home comment lists: the picture img first, then selected,
    /// name, glow, level, shadow and lock at indices 1-6. Only name and shadow are created active,
    /// and only name gets a Text, set to the hero's name.
    /// </summary>
    static Image HeroButton(Transform parent, string name, string hero)
    {
        Image button = Pic(parent, name, null);
        Add<Button>(button.gameObject);
        Pic(button.transform, "img", null);
        string[] parts = { "selected", "name", "glow", "level", "shadow", "lock" };
        foreach (string part in parts)
        {
            GameObject child = Obj(part, button.transform, part == "name" || part == "shadow");
            if (part == "name")
            {
                Add<Text>(child).text = hero;
            }
        }
        return button;
    }

    // The tab bar: gold, gems, beans, back and free-coins buttons (in a match, with no UIManager,
    // it hides back and free coins).
    public static FormTab Tab(Transform parent, UIManager uiManager)
    {
        FormTab tab = Form<FormTab>(parent, "FormTab");
        tab.uimanager = uiManager;
        tab.btnBack = Tap(tab.transform, "btnBack", "BACK");
        tab.btnFree = Tap(tab.transform, "btnFree", "FREE");
        tab.txt_coins = Label(tab.transform, "txt_coins", "");
        tab.txt_beans = Label(tab.transform, "txt_beans", "");
        tab.txt_Gems = Label(tab.transform, "txt_Gems", "");
        tab.spr_Back = Spr("btn_back_wide");
        return tab;
    }

    // The story map: per hero a scroll of pages of 11 level buttons with the hero's marker and selected-level
    // mark; the level popup and the popup that offers the lost level back.
    static FormStoryPlay Story()
    {
        FormStoryPlay story = Form<FormStoryPlay>(ui.transform, "FormStoryPlay");
        // The map's tab, back to home (UIManager sets no tab for it).
        story.currentTabIndex = 5;
        story._selectedTabIndex = 1;
        story.lstSpr = Sprites("level_locked", "level_open");
        // Goku's map gets 100 level buttons and Vegeta's 83; lstBtnLevel[i] is level i + 1.
        story.scroll_Goku = LevelMap(story.transform, "scroll_Goku", 100, out story.lstBtnLevel);
        story.scroll_vegeta = LevelMap(story.transform, "scroll_vegeta", 83, out story.lstBtnLevelVegeta);
        // lstCats and lstEffected are indexed by hero, 0 Goku and 1 Vegeta. Each marker lives
        // inside its hero's scroll, so it moves with the pages.
        story.lstCats = new[] { Pic(story.scroll_Goku.transform, "cat_goku", "marker_goku", false).gameObject, Pic(story.scroll_vegeta.transform, "cat_vegeta", "marker_vegeta", false).gameObject };
        story.lstEffected = new[] { Pic(story.scroll_Goku.transform, "eff_selected_goku", "level_selected", false).gameObject, Pic(story.scroll_vegeta.transform, "eff_selected_vegeta", "level_selected", false).gameObject };
        story.topObj = Label(story.transform, "topObj", "STORY MODE").gameObject;
        PopupLevel level = story.popupLevel = Popup<PopupLevel>(story.transform, "PopupLevel", "", "");
        level.txt_Level = Label(level.transform, "txt_Level", "");
        // Five boss image slots on the level popup, and 29 boss sprites, boss_0 to boss_28, for
        // them to show.
        level.lstImgBoss = Enumerable.Range(0, 5).Select(i => Pic(level.transform, "boss" + i, null)).ToArray();
        level.lstSprBoss = Enumerable.Range(0, 29).Select(i => Spr("boss_" + i)).ToArray();
        level.obj_timeWatchVideo = Obj("obj_timeWatchVideo", level.transform, false);
        level.txt_TimeVideo = Label(level.obj_timeWatchVideo.transform, "txt_TimeVideo", "");
        Tap(level.transform, "btnPlay", "PLAY");
        Tap(level.transform, "btnWatchVideo", "+200");
        Wire(level);
        story.popupRemoveDown = Popup<PopupRemoveDown>(story.transform, "PopupRemoveDown", "You lost 2 levels!\nWatch a video to get them back?", "YES NO");
        return Wire(story);
    }

    /// <summary>
    /// Lays out pages of 11 buttons. Button i goes on page i / 11 at slot i % 11, with x = -800 +
    /// 160 * slot (so -800 to 800) and y = -100 for even i, 100 for odd i; because 11 is odd, each
    /// page starts on the opposite row from the page before. For example, i = 23 lands on page 2,
    /// slot 1, at (-640, 100), named level24. With 100 levels, page 9 holds only level100.
    /// </summary>
    static HorizontalScrollSnap LevelMap(Transform parent, string name, int levels, out ButtonLevel[] buttons)
    {
        HorizontalScrollSnap scroll = Child<HorizontalScrollSnap>(parent, name, false);
        scroll.content = Child<Transform>(scroll.transform, "content");
        buttons = new ButtonLevel[levels];
        for (int i = 0; i < levels; i++)
        {
            // A new page is created whenever i starts a group of 11; otherwise the page is fetched
            // as content's child i / 11. That works only while the pages are content's only
            // children, added in order.
            Transform page = i % 11 == 0 ? Child<Transform>(scroll.content, "page" + i / 11) : scroll.content.GetChild(i / 11);
            Image image = Pic(page, "level" + (i + 1), null);
            ((RectTransform)image.transform).anchoredPosition = new Vector2(-800 + i % 11 * 160, i % 2 == 0 ? -100 : 100);
            buttons[i] = Add<ButtonLevel>(image.gameObject);
            buttons[i].imgBtn = image;
            buttons[i].imgCount = new Image[0];
        }
        return scroll;
    }

    // The hero shop: hero info, the buy button, the level list and the character panel (child 0 holds
    // the heroes: 1 Goku, 2 Vegeta).
    static FormShopHeroes Shop()
    {
        FormShopHeroes shop = Form<FormShopHeroes>(ui.transform, "FormShopHeroes");
        Transform t = shop.transform;
        // These fields are assigned by name through Set rather than directly.
        Set(shop, "popupGUide", ui.formGuide);
        Set(shop, "popUpInfor", Popup<PopupInfor>(t, "PopupInfor", ""));
        Set(shop, "formNotifiAchie", Notifier());
        Button sale = Tap(t, "btnSale", "SALE", false);
        Set(shop, "btnSale", sale);
        Set(shop, "txt_sale", Label(sale.transform, "txt_sale", ""));
        Button unlock = Tap(t, "btnUnlock", "UNLOCK");
        Set(shop, "btnUnlock", unlock);
        // imgBtnBuy is the unlock button's own Image. txt_Unlock is read from its child 0, so the
        // label Tap creates must be that child, or GetComponent yields no Text.
        Set(shop, "imgBtnBuy", unlock.GetComponent<Image>());
        Set(shop, "txt_Unlock", unlock.transform.GetChild(0).GetComponent<Text>());
        Set(shop, "btnHome", Tap(t, "btnHome", "HOME"));
        // lstSprBtnBuy index 0 is the unlock sprite and 1 the activated one.
        Set(shop, "lstSprBtnBuy", Sprites("btn_unlock", "btn_actived"));
        shop.lstCostGoku = CostGoku;
        shop.lstCostVegeta = CostVegeta;
        shop.scroll = Child<SScrollView>(t, "scroll");
        // One ScrollPositionController is stored on both the scroll view and the shop.
        shop.scroll.scrollPosition = shop.scrollpos = Add<ScrollPositionController>(shop.scroll.gameObject);
        shop.obj_Charpanel = Obj("obj_Charpanel", t, false);
        Transform heroes = Child<Transform>(shop.obj_Charpanel.transform, "heroes");
        // stage is created first, so inside heroes it is child 0, Goku's look child 1 and Vegeta's
        // child 2.
        Obj("stage", heroes);
        shop.lst_Look = new[] { Look(heroes, "goku"), Look(heroes, "vegeta") };
        PopupBuyHeroes bought = Popup<PopupBuyHeroes>(t, "PopupBuyHeroes", "Transform unlocked!");
        Set(shop, "popupSucessBuyheroes", bought);
        bought.formShopheroes = shop;
        bought.cgForm = Add<CanvasGroup>(bought.gameObject);
        // Range(1, 21) yields 21 sprites, goku_ssj1 to goku_ssj21; the cell's Vegeta list below is
        // built the same way.
        bought.lstSprGoku = Enumerable.Range(1, 21).Select(i => Spr("goku_ssj" + i)).ToArray();
        // The cell is created under the shop's scroll but stored on the purchase popup.
        bought.ssCell = Child<SScrollViewCell>(shop.scroll.transform, "cell");
        bought.ssCell.lstSpriVegeta = Enumerable.Range(1, 21).Select(i => Spr("vegeta_ssj" + i)).ToArray();
        bought.LstGeAnims = new List<GEAnim>();
        Wire(bought);
        Wire(shop);
        // shopAnim is reached through the shop only after Wire(shop), the same order Home and
        // Coins use for their animators. It gets an empty GEAnim list before it is wired in turn.
        Set(shop.shopAnim, "lstGE", new GEAnim[0]);
        Wire(shop.shopAnim);
        return shop;
    }

    /// <summary>
    /// Each look is a child named after the hero, holding its avt_&lt;hero&gt; avatar and two
    /// effect objects created inactive.
    /// </summary>
    static lookattest Look(Transform parent, string hero)
    {
        lookattest look = Child<lookattest>(parent, hero);
        look.avt = Pic(look.transform, "avt", "avt_" + hero);
        look.Effect = Obj("Effect", look.transform, false);
        look.effect2 = Obj("effect2", look.transform, false);
        return Wire(look);
    }

    // The achievement notice that closes itself.
    static FormNotifiAchie Notifier()
    {
        // Parented under UIManager rather than under the hero shop that stores it.
        FormNotifiAchie notifier = Form<FormNotifiAchie>(ui.transform, "FormNotifiAchie");
        notifier.obj_Effect = Obj("obj_Effect", notifier.transform, false);
        notifier.achieData = Find<AchievementData>();
        Label(notifier.transform, "title", "ACHIEVEMENT UNLOCKED");
        return Wire(notifier);
    }

    // The coin shop: four tabs (0 gold, 1 gems, 2 beans, 3 remove ads) of packs, each pack with its
    // plain price, the sale's old and new price and a sale badge; the results show on the popup.
    public static FormCoins Coins(Transform parent, PopupInfor popup)
    {
        FormCoins coins = Form<FormCoins>(parent, "FormCoins");
        Transform t = coins.transform;
        coins.popInfor = popup;
        // lstIAP is the whole price table, indexed by purchase id in the same way Pack labels its
        // buy buttons.
        coins.lstIAP = PriceIAP;
        // Eight gold amounts and eight gem amounts, one for each pack in the gold and gem tabs.
        coins.lstGold = new[] { 1000, 2500, 4000, 7000, 15000, 32000, 85000, 180000 };
        coins.lstGem = new[] { 10, 25, 40, 70, 150, 320, 850, 1800 };
        // The gem packs are on sale, as the gem tab shows.
        coins.isSaleGem = 1;
        coins.lstBeansAdd = PackBeans;
        // Gold that comes with each of the six bean packs, paired by index with PackBeans.
        coins.lstGoldAddbeans = new[] { 500, 1000, 2000, 3500, 7500, 16000 };
        string[] tabs = { "gold", "gems", "beans", "removeads" };
        // tabs, both tab sprite arrays and lstScrolls share one index: 0 gold, 1 gems, 2 beans, 3
        // remove ads.
        coins.tabs = tabs.Select(n => Pic(t, "tab_" + n, null)).ToArray();
        coins.sprTabs_NotSelect = tabs.Select(n => Spr("tab_" + n)).ToArray();
        coins.sprTabs_Select = tabs.Select(n => Spr("tab_" + n + "_selected")).ToArray();
        coins.lstScrolls = tabs.Select(n => Obj("scroll_" + n, t, false)).ToArray();
        // Gold packs take purchase ids 0-7 and gem packs 14-21. Each Parts call then collects one
        // named child from every pack, in pack order.
        Transform[] gold = Packs(coins.lstScrolls[0].transform, "gold", 8, 0);
        coins.lstTextOnce = Parts<Text>(gold, "txt_once");
        coins.lstTextDefault = Parts<Text>(gold, "txt_default");
        coins.lstTextEarning = Parts<Text>(gold, "txt_earning");
        coins.lstImg_Locks = Parts<Image>(gold, "img_lock");
        Transform[] gems = Packs(coins.lstScrolls[1].transform, "gems", 8, 14);
        coins.LsTextGemOnce = Parts<Text>(gems, "txt_once");
        coins.lstTextDefault_gem = Parts<Text>(gems, "txt_default");
        coins.lstTextEarn_Gem = Parts<Text>(gems, "txt_earning");
        coins.lstImg_LockGem = Parts<Image>(gems, "img_lock");
        Transform beans = coins.lstScrolls[2].transform;
        // Bean pack i uses purchase id 8 + i and is titled with PackBeans[i]. For i = 0 that is "5
        // beans" priced at PriceIAP[8] = $1. Only each pack's txtCoinAddbean label is kept.
        coins.txtCoinAddbean = Enumerable.Range(0, 6).Select(i => Label(Pack(beans, "beans" + i, 8 + i, PackBeans[i] + " beans"), "txtCoinAddbean", "")).ToArray();
        // The bean video is offered in a fight only.
        coins.obj_BeanVideo = Tap(beans, "obj_BeanVideo", "+1 bean", false).gameObject;
        coins.obj_timewatchVideo_bean = Obj("obj_timewatchVideo_bean", t, false);
        coins.txt_TimeBean = Label(coins.obj_timewatchVideo_bean.transform, "txt_TimeBean", "");
        Transform ads = coins.lstScrolls[3].transform;
        // The remove-ads packs use ids 22-25 and double coins uses 26, so their buttons show $1,
        // $2, $5, $10 and $3.
        coins.pack_removeadsDay = Pack(ads, "pack_removeadsDay", 22, "No ads for 1 day").gameObject;
        coins.pack_removeadsWeek = Pack(ads, "pack_removeadsWeek", 23, "No ads for 1 week").gameObject;
        coins.pack_removeadsMonth = Pack(ads, "pack_removeadsMonth", 24, "No ads for 1 month").gameObject;
        coins.obj_removeForever = Pack(ads, "obj_removeForever", 25, "No ads forever").gameObject;
        coins.obj_DoubleCoin = Pack(ads, "obj_DoubleCoin", 26, "Double coins forever").gameObject;
        // The timers sit on the form itself, shown whichever tab is open.
        coins.obj_remove = Obj("obj_remove", t, false);
        coins.txt_time = Label(coins.obj_remove.transform, "txt_time", "");
        coins.obj_timeWatchVideo_coin = Obj("obj_timeWatchVideo_coin", t, false);
        coins.txt_TimeCoin = Label(coins.obj_timeWatchVideo_coin.transform, "txt_TimeCoin", "");
        coins.btnRestore = Tap(t, "btnRestore", "RESTORE").gameObject;
        coins.btnHero = Tap(t, "btnHero", "HEROES");
        coins.btnCloseIngame = Tap(t, "btnCloseIngame", "CLOSE", false);
        // The coin form is wired first, then its animCoins.
        Wire(Wire(coins).animCoins);
        return coins;
    }

    // Packs with their price, the sale's old and new price and a sale badge.
    static Transform[] Packs(Transform scroll, string name, int count, int firstId)
    {
        // Pack i is named name + i, gets purchase id firstId + i and no title. Its four named
        // parts are the ones Parts later looks up by name.
        return Enumerable.Range(0, count).Select(i =>
        {
            Transform pack = Pack(scroll, name + i, firstId + i, null);
            Label(pack, "txt_once", "");
            Label(pack, "txt_default", "");
            Label(pack, "txt_earning", "");
            Pic(pack, "img_lock", "sale_badge");
            return pack;
        }).ToArray();
    }

    // The named part of each pack.
    static T[] Parts<T>(Transform[] packs, string name) where T : Component
    {
        // Transform.Find returns null when a pack lacks the named child, and GetComponent on that
        // null then throws. The names passed here must therefore match those Packs creates.
        return packs.Select(p => p.Find(name).GetComponent<T>()).ToArray();
    }

    // A pack and its buy button, which shows the price.
    static Transform Pack(Transform scroll, string name, int id, string title)
    {
        Transform pack = Child<Transform>(scroll, name);
        // A null title skips the title label, as Packs does.
        if (title != null)
        {
            Label(pack, "title", title);
        }
        // The buy button shows the price for the id. For example, id 17 (gem pack 3) reads
        // PriceIAP[17] = 5 and shows "$5"; any id past 26 throws IndexOutOfRangeException.
        Tap(pack, "btnBuy", "$" + PriceIAP[id]);
        return pack;
    }

    static FormFreeCoins FreeCoins()
    {
        FormFreeCoins free = Form<FormFreeCoins>(ui.transform, "FormFreeCoins");
        // The free-coins tab, back to home (UIManager.OpenFreeCoins sets no tab).
        free.currentTabIndex = 4;
        free._selectedTabIndex = 1;
        // Shares the coin form's PopupInfor, so formcoins must already be built and assigned.
        free.popupInfor = ui.formcoins.popInfor;
        Button like = Tap(free.transform, "btnLike", "LIKE");
        free.txt_LikePage = Label(like.transform, "txt_LikePage", "+200");
        free.obj_Coin = Pic(like.transform, "obj_Coin", "coin").gameObject;
        Tap(free.transform, "btnRate", "RATE");
        Tap(free.transform, "btnWatch", "+200");
        Tap(free.transform, "btnWatchGem", "+1 gem");
        free.obj_timeWatchVideo_coin = Obj("obj_timeWatchVideo_coin", free.transform, false);
        free.txt_TimeCoin = Label(free.obj_timeWatchVideo_coin.transform, "txt_TimeCoin", "");
        free.btnHome = Tap(free.transform, "btnHome", "HOME");
        Wire(Wire(free).animFreeCoin);
        return free;
    }

    static FormLuckyWheel Wheel()
    {
        FormLuckyWheel wheel = Form<FormLuckyWheel>(ui.transform, "FormLuckyWheel");
        Tap(wheel.transform, "btnSpin", "SPIN");
        Wire(Wire(wheel).animSpin);
        return wheel;
    }

    // The wheel's round start, reward and round end drive the form.
    static MiniGame_Controller MiniGame(FormLuckyWheel wheel)
    {
        // The controller is created on a child object of the wheel form.
        MiniGame_Controller mini = Add<MiniGame_Controller>(Obj("MiniGame_Controller", wheel.transform));
        mini.onRoundStart.AddListener(() => wheel.IsPlaying(true));
        mini.onReward.AddListener(wheel.Reward);
        mini.onRoundEnd.AddListener(() => wheel.IsPlaying(false));
        return mini;
    }

    // Daily tasks: row i shows task i (children: 0 frame, 1 gift icon, 2 task, 3 get (0 progress, 1 button),
    // 4 gift value, 5 claimed mark, 6 progress bar); a claim shows its popup.
    public static FormDailyReward Daily(Transform parent)
    {
        FormDailyReward daily = Form<FormDailyReward>(parent, "FormDailyReward");
        daily.lstItems = Obj("lstItems", daily.transform);
        // Nine task rows, each built child by child in the order the comment above gives, so every
        // row's children keep those indices.
        for (int i = 0; i < 9; i++)
        {
            Transform row = Child<Transform>(daily.lstItems.transform, "row" + i);
            Pic(row, "frame", null);
            Pic(row, "icon", null);
            Label(row, "txt_des", "");
            Transform get = Child<Transform>(row, "get");
            Label(get, "txt_progress", "");
            Tap(get, "btnGet", "GET");
            Label(row, "txt_value", "");
            Label(row, "img_claimed", "CLAIMED", false);
            Pic(row, "progress", "progress_bar");
        }
        // lstSprType index 0 is icon_gold and 1 is icon_gem.
        daily.lstSprType = Sprites("icon_gold", "icon_gem");
        daily.txt_Time = Label(daily.transform, "txt_Time", "", false);
        daily.geanimBottom = Child<GeAnimBottom>(daily.transform, "geanimBottom");
        // The bottom animator starts with an empty GEAnim list.
        Set(daily.geanimBottom, "lstAnim", new GEAnim[0]);
        daily.popupInfor = Popup<PopupInfor>(daily.transform, "PopupInfor", "Congratulations!\n You have received your reward");
        return daily;
    }

    // VIP pages 0-7 (children: 0 frame, 1 title, 2 badge, 3 completion (0 percent), 4 claim, 5 heading,
    // 6-8 missions, 9-11 benefits, 12-14 gifts (0 value, 1 kind)).
    static FormVIP Vip()
    {
        FormVIP vip = Form<FormVIP>(ui.transform, "FormVIP");
        vip.lstVips = Obj("lstVips", vip.transform);
        // One claim button per page; lstBtn_Claims[i] belongs to VIP i + 1.
        vip.lstBtn_Claims = new Button[8];
        string[] gifts = { "gems", "beans", "gold" };
        for (int i = 0; i < 8; i++)
        {
            Transform page = Child<Transform>(vip.lstVips.transform, "vip" + i);
            Pic(page, "frame", null);
            // Page i is titled "VIP " + (i + 1), so page 0 shows VIP 1, and the badge sprite names
            // follow the same shift.
            Label(page, "title", "VIP " + (i + 1));
            Pic(page, "badge", "vip_badge_" + (i + 1));
            Label(Pic(page, "img_Complete", null, false).transform, "txt_percent", "");
            vip.lstBtn_Claims[i] = Tap(page, "btn_Claim", "CLAIM");
            Label(page, "heading", "MISSIONS");
            // Six labels come from one loop: m 0-2 become mission0-2 (children 6-8) and m 3-5
            // become benefit0-2 (children 9-11).
            for (int m = 0; m < 6; m++)
            {
                Label(page, m < 3 ? "mission" + m : "benefit" + (m - 3), "");
            }
            // Gift icons in the order gems, beans, gold become children 12-14; each starts hidden
            // and holds value, then kind.
            foreach (string gift in gifts)
            {
                Transform g = Pic(page, "gift_" + gift, "icon_" + gift, false).transform;
                Label(g, "value", "");
                Label(g, "kind", gift);
            }
        }
        // Nine number sprites, vip_0 to vip_8.
        vip.lstSprnumber = Enumerable.Range(0, 9).Select(i => Spr("vip_" + i)).ToArray();
        vip.horiscrollSnap = Add<HorizontalScrollSnap>(vip.lstVips);
        // The snap scrolls lstVips itself, whose children are the eight pages.
        vip.horiscrollSnap.content = vip.lstVips.transform;
        vip.scrollRect = Add<ScrollRect>(vip.lstVips);
        vip.popupGift = Popup<PopupGift>(vip.transform, "PopupGift", "");
        vip.popupGift.lstGift_3 = Obj("lstGift_3", vip.popupGift.transform, false);
        // The gift popup's three labels run gold, beans, gems, which is a different order from the
        // gifts on each page.
        vip.popupGift.lstTextGift = new[] { "gold", "beans", "gems" }.Select(g => Label(vip.popupGift.lstGift_3.transform, "txt_" + g, "")).ToArray();
        // Title sprite 0 is the VIP gift title and 1 the daily gift title.
        vip.popupGift.lstSprTitle = Sprites("title_vip_gift", "title_daily_gift");
        Wire(vip.popupGift);
        return Wire(vip);
    }

    // Achievements: row i shows achievement i (children: 0 text, 1 reward, 2 claim button, 3 claimed mark).
    static FormAchievement Achievements()
    {
        FormAchievement form = Form<FormAchievement>(ui.transform, "FormAchievement");
        form.lstItems = Obj("lstItems", form.transform);
        // Eleven rows, each built in the child order the comment above gives.
        for (int i = 0; i < 11; i++)
        {
            Transform row = Child<Transform>(form.lstItems.transform, "row" + i);
            Label(row, "txt_des", "");
            Label(row, "txt_reward", "");
            Tap(row, "btnClaim", "CLAIM");
            Label(row, "img_claimed", "CLAIMED", false);
        }
        form.popupInfor = Popup<PopupInfor>(form.transform, "PopupInfor", "");
        return Wire(form);
    }

    public static FormBuySales Sales(Transform parent, FormGuide guide)
    {
        FormBuySales sales = Form<FormBuySales>(parent, "FormBuySales");
        // Reads the same CostGoku table as the hero shop, so the sale offer and the shop quote one
        // set of costs.
        sales.lstCostGoku = CostGoku;
        sales.formGuide = guide;
        Tap(sales.transform, "btnBuy", "BUY");
        Tap(sales.transform, "btnClose", "CLOSE");
        return Wire(sales);
    }

    static FormLeaderBoard LeaderBoard()
    {
        FormLeaderBoard board = Form<FormLeaderBoard>(ui.transform, "FormLeaderBoard");
        Label(board.transform, "title", "LEADERBOARD");
        Tap(board.transform, "btnClose", "CLOSE");
        Wire(board);
        // animBottom is reached only after Wire(board), and it gets an empty GEAnim list.
        Set(board.animBottom, "lstAnim", new GEAnim[0]);
        return board;
    }

    // The guide: 0 free coins (menu only), 1 shop, 2 close (fight only).
    public static FormGuide Guide(Transform parent)
    {
        FormGuide guide = Form<FormGuide>(parent, "FormGuide");
        guide.txt_des = Label(guide.transform, "txt_des", "");
        guide.txt_inButton = Label(guide.transform, "txt_inButton", "GET COINS");
        // lst_Btn indices follow the comment above; the close button is created hidden.
        guide.lst_Btn = new[] { Tap(guide.transform, "btnFreeCoins", "FREE COINS"), Tap(guide.transform, "btnShop", "SHOP"), Tap(guide.transform, "btnClose", "CLOSE", false) };
        return guide;
    }

    static FormLoading Loading()
    {
        FormLoading loading = Form<FormLoading>(ui.transform, "FormLoading");
        // The tips the loading form has to show.
        loading.lstString = new[]
        {
            "Tap a boss to hit it without mana.",
            "Transform in the hero shop to grow stronger.",
            "A bean refills your mana in a fight.",
            "Clear level 7 to unlock Vegeta.",
            "Watch a video to keep your level after a loss.",
            "Finish daily tasks for free gold and gems."
        };
        return Wire(loading);
    }

    // The tutorials: in a fight the transform button (idTut 0) and the heroes button (1); in the hero
    // shop the hand over the level list (2).
    public static FormTut Tut(Transform parent)
    {
        FormTut tut = Form<FormTut>(parent, "FormTut");
        // The transform button starts hidden and gets its own Image plus on and off sprites.
        tut.btnTransform = Child<ButtonTransform>(tut.transform, "btnTransform", false);
        tut.btnTransform.imgBtn = Add<Image>(tut.btnTransform.gameObject);
        tut.btnTransform.spr_Active = Spr("btn_transform_on");
        tut.btnTransform.spr_Inactive = Spr("btn_transform_off");
        tut.btnHeroes = Tap(tut.transform, "btnHeroes", "HEROES", false).gameObject;
        tut.btnUnlock = Obj("btnUnlock", tut.transform, false);
        tut.img_Che = Obj("img_Che", tut.transform, false);
        tut.hand_Scroll = Obj("hand_Scroll", tut.transform, false);
        tut.btnClick = Tap(tut.transform, "btnClick", "NEXT", false);
        return tut;
    }

    // The capsule: three taps open it (LootBoxPlugin), the capsule form pays the reward.
    static void Capsule(FormCapsules form)
    {
        // Capsule reward i is made of lstGold[i], lstBeans[i] and lstGems[i]. For example, i = 4
        // gives 2000 gold and 10 gems, matching box.reward[4]. All four five-entry arrays must
        // stay aligned by index.
        form.lstGold = new[] { 500, 1000, 0, 0, 2000 };
        form.lstBeans = new[] { 0, 0, 2, 0, 0 };
        form.lstGems = new[] { 0, 0, 0, 5, 10 };
        // The capsule object is created without a parent, at the scene root.
        GameObject capsule = Obj("Capsule");
        Add<Animation>(capsule);
        LootBoxPlugin box = Add<LootBoxPlugin>(capsule);
        box.formCapsule = form;
        box.gemsToIncProb = new[] { 10f, 20f, 30f };
        box.reward = new[] { "500 Gold", "1,000 Gold", "2 Beans", "5 Gems", "10 Gems + 2,000 Gold" };
        box.tapToOpenText = Label(capsule.transform, "tapToOpenText", "Tap to open");
        // The wiggle effect starts hidden and carries its own ParticleSystem.
        box.Fx_wiggle = Obj("Fx_wiggle", capsule.transform, false);
        Add<ParticleSystem>(box.Fx_wiggle);
        Wire(box);
    }
}
