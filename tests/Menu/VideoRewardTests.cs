using UnityEngine;
using Xunit;

namespace Menu
{
    public class VideoRewardTests : MenuTest
    {
        // The menu's other reward ids (9 shop gem here; 5 shop coins and 8 level popup coins
        // with their cooldowns below): a watched video pays. Ids 0, 10 (free coins), 1 (wheel) and 3
        // (level back) have their own jobs; 2, 4, 6, 7 are paid in a fight.
        [Fact]
        public void WatchedVideoPaysItsReward()
        {
            GoHome();
            Do("UIManager.OpenShopCoins", "FormCoins.WatchVideoToEarnGem");
            Assert.Equal((500, 11), (Config.Gold, Config.Gem));
            Assert.Equal(1, MissionVIP.instance.TimeWatchVideo);
            Assert.True(Ui.formcoins.popInfor.isOpened);
            Assert.StartsWith("Congratulations!", Ui.formcoins.popInfor.strInfor);
        }

        [Fact]
        public void VideoClosedEarlyPaysNothing()
        {
            GoHome();
            GoogleMobileAd.CloseEarly = true;
            Do("UIManager.OpenFreeCoins", "FormFreeCoins.WatchVideo", "FormFreeCoins.WatchVideoToEarnGem");
            Assert.Equal(2, GoogleMobileAd.Shown.Count);
            Assert.Equal((500, 10), (Config.Gold, Config.Gem));
            Assert.Equal("", PlayerPrefs.GetString("Watchedvideo_Free"));
            Assert.False(Ui.formcoins.popInfor.isOpened);
        }

        // The coin videos pay, then refuse a second watch until their cooldown (remote settings) runs out.
        [Theory]
        [InlineData("UIManager.OpenFreeCoins", "FormFreeCoins.WatchVideo", "Watchedvideo_Free", 300)]
        [InlineData("UIManager.OpenShopCoins", "FormCoins.WatchVideoToEarnCoins", "Watchedvideo_Shop", 300)]
        [InlineData("UIManager.OpenStorySingle 1;wait 4", "PopupLevel.WatchVideo", "Watchedvideo_Level", 60)]
        public void CoinVideoWaitsForItsCooldown(string open, string watch, string cooldown, int seconds)
        {
            GoHome();
            Do(open.Split(';'));
            Do(watch, "wait 1.5", watch);
            Assert.Equal(700, Config.Gold);
            Assert.Single(GoogleMobileAd.Shown);
            Assert.Equal(1, MissionVIP.instance.TimeWatchVideo);
            Assert.True(Ui.formcoins.popInfor.isOpened);
            Assert.StartsWith("Congratulations!", Ui.formcoins.popInfor.strInfor);
            // Away from the form for 30 s, the cooldown goes on by the game's clock.
            Do("FormTab.OnClickBack", "wait 30");
            Do(open.Split(';'));
            Wait(seconds - 30);
            Assert.Equal("", PlayerPrefs.GetString(cooldown));
            Do(watch);
            Assert.Equal(900, Config.Gold);
        }
    }
}
