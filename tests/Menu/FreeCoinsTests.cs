using UnityEngine;
using Xunit;

namespace Menu
{
    public class FreeCoinsTests : MenuTest
    {
        // A coin video (reward 0) with its cooldown, a gem video (reward 10), rating, and
        // liking the page, paid once.
        [Fact]
        public void FreeCoinsPayVideosRatingAndOneLike()
        {
            GoHome();
            Do("UIManager.OpenFreeCoins", "wait 1");
            FormFreeCoins free = Ui.formFreeCoins;
            Assert.True(free.isOpened);
            Assert.False(Ui.formHome.isOpened);
            Do("FormFreeCoins.WatchVideo", "wait 1");
            Assert.Equal(700, Config.Gold);
            Assert.True(free.obj_timeWatchVideo_coin.activeSelf);
            Assert.StartsWith("00:04:5", free.txt_TimeCoin.text);
            // Back and straight in again, before the form has faded out: still one second a second.
            Do("FormTab.OnClickBack", "UIManager.OpenFreeCoins", "wait 10");
            Assert.StartsWith("00:04:4", free.txt_TimeCoin.text);
            Do("FormFreeCoins.WatchVideoToEarnGem");
            Assert.Equal(11, Config.Gem);
            Assert.Equal(2, MissionVIP.instance.TimeWatchVideo);
            Do("FormFreeCoins.LikePage", "FormFreeCoins.LikePage");
            Assert.Equal(900, Config.Gold);
            Assert.Equal("Claimed", free.txt_LikePage.text);
            Assert.Equal(1, PlayerPrefs.GetInt("liked"));
            Do("FormFreeCoins.Rate");
            Assert.Equal(1, PlayerPrefs.GetInt("rated"));
            Assert.Equal("Thank you!\n Wish you happy gaming", free.popupInfor.strInfor);
            Assert.Equal(2, Application.OpenedUrls.Count);
        }
    }
}
