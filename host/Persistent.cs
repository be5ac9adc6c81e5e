using UnityEngine;

// The objects both scenes have (or that one keeps across scenes): made only when none is alive.
public static class Persistent
{
    public static void Build()
    {
        if (SceneKit.Find<ConfigManager>() == null)
        {
            SceneKit.Wire(SceneKit.Add<ConfigManager>(SceneKit.Obj("ConfigManager")));
        }
        if (SceneKit.Find<CC_Interface>() == null)
        {
            Interface();
        }
        if (SceneKit.Find<CC_Ad>() == null)
        {
            SceneKit.Add<CC_Ad>(SceneKit.Obj("CC_Ad"));
        }
        if (SceneKit.Find<MissionVIP>() == null)
        {
            SceneKit.Add<MissionVIP>(SceneKit.Obj("MissionVIP"));
        }
        if (SceneKit.Find<AchievementData>() == null)
        {
            SceneKit.Add<AchievementData>(SceneKit.Obj("AchievementManager"));
        }
        if (SceneKit.Find<DailyrewardData>() == null)
        {
            SceneKit.Add<DailyrewardData>(SceneKit.Obj("DailyrewardData"));
        }
        if (SceneKit.Find<SoundOnMenu>() == null)
        {
            Sounds();
        }
    }

    // The tuning values before the remote ones arrive, the cross-promotion links and the push offer.
    static void Interface()
    {
        CC_Interface cc = SceneKit.Add<CC_Interface>(SceneKit.Obj("CC_Interface"));
        cc.saleEnable = 1;
        cc.propo_sale = 20;
        cc.timeToWatchSpin = 300;
        cc.timeToWatchFree = 300;
        cc.timeShopCoin = 300;
        cc.timeShopBeans = 300;
        cc.timePlay = 60;
        cc.openBroken = 1;
        cc.levelAddMoreDame = 10;
        cc.multiMoreDame = 1.5f;
        cc.multiMoreHealth = 1.5f;
        for (int i = 1; i <= 3; i++)
        {
            cc.linkApp.Add("https://play.google.com/store/apps/details?id=com.example.moregame" + i);
            cc.linkIcon.Add("https://example.com/moregame" + i + "/icon.png");
        }
        cc.PushEnable = 1;
        cc.nameAppPush = "Dragon Hero Battle 2";
        cc.linkAppPush = "https://play.google.com/store/apps/details?id=com.example.dragonherobattle2";
        cc.linkIconPush = "https://example.com/dragonherobattle2/icon.png";
        SceneKit.Wire(cc);
        cc.PushPopup.SetActive(false);
    }

    // One source for each UI sound, in the order the game plays them by index.
    static void Sounds()
    {
        SoundOnMenu sound = SceneKit.Add<SoundOnMenu>(SceneKit.Obj("SoundOnMenu"));
        string[] names = { "click", "map_back", "map_forward", "purchase_fail", "reward", "purchase", "locked", "hero_bought", "gift" };
        sound.lstSoundUI = new AudioSource[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            sound.lstSoundUI[i] = SceneKit.Child<AudioSource>(sound.transform, "sound_" + names[i]);
            sound.lstSoundUI[i].clip = new AudioClip { name = names[i] };
        }
    }
}
