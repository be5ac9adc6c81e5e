using System.Linq;
using UnityEngine;
using static SceneKit;

// The objects both scenes have; those the game keeps across scenes are made only when none is alive.
public static class Persistent
{
    public static void Build()
    {
        Wire(Once<ConfigManager>("ConfigManager"));
        Interface();
        Add<CC_Ad>(Obj("CC_Ad"));
        Once<MissionVIP>("MissionVIP");
        Once<AchievementData>("AchievementManager");
        Once<DailyrewardData>("DailyrewardData");
        Sounds();
    }

    static T Once<T>(string name) where T : Component
    {
        return Find<T>() ?? Add<T>(Obj(name));
    }

    // The tuning values before the remote ones arrive (only the first scene's CC_Interface hears
    // them), the cross-promotion links and the push offer.
    static void Interface()
    {
        CC_Interface cc = Add<CC_Interface>(Obj("CC_Interface"));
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
            cc.linkApp.Add("https://example.com/moregame" + i);
            cc.linkIcon.Add("https://example.com/moregame" + i + "/icon.png");
        }
        cc.PushEnable = 1;
        cc.nameAppPush = "New Game";
        cc.linkAppPush = "https://example.com/newgame";
        cc.linkIconPush = "https://example.com/newgame/icon.png";
        Wire(cc);
        cc.PushPopup.SetActive(false);
    }

    // One source for each UI sound, in the order the game plays them by index.
    static void Sounds()
    {
        SoundOnMenu sound = Add<SoundOnMenu>(Obj("SoundOnMenu"));
        string[] names = { "click", "map_back", "map_forward", "purchase_fail", "reward", "purchase", "locked", "hero_bought", "gift" };
        sound.lstSoundUI = names.Select(n => Sound(sound.transform, "sound_" + n, n)).ToArray();
    }
}
