using System.IO;
using Xunit;

namespace Fight
{
    // CC_Interface's loggers send to Firebase, and stay silent while IsHack is set.
    public class AnalyticsTests : FightTest
    {
        [Fact]
        public void UsingABean_IsLogged_NothingWhileHacked()
        {
            FightAt(5, ("beans", 1));
            Do("ButtonManager.OnClickUseBeans");
            Assert.Contains("UseBeans_Ingame", FirebaseAnalytics.Logged);

            Config.IsHack = 1;
            int logged = FirebaseAnalytics.Logged.Count;
            Do("ButtonManager.OnClickUseBeans");
            Assert.Equal(0, Config.Gold);
            Assert.Equal(logged, FirebaseAnalytics.Logged.Count);
        }

        // A saved balance above 500,000 gold with nothing spent sets IsHack at the next launch.
        [Fact]
        public void LaunchWithAHackedBalance_SetsIsHack()
        {
            string file = Path.GetTempFileName();
            Game.Start(file);
            Config.Gold = 600000;
            Game.Start(file);
            Wait(2);
            File.Delete(file);
            Assert.Equal(1, Config.IsHack);
        }
    }
}
