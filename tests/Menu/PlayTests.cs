using UnityEngine;
using Xunit;

namespace Menu
{
    public class PlayTests : MenuTest
    {
        // The first Play ever goes through the loading screen to the fight.
        [Fact]
        public void FirstPlayLoadsTheFight()
        {
            Do("FormMenu.OnClickPlay");
            Assert.True(Ui.formLoading.isOpened);
            Assert.False(Ui.formMenu.isOpened);
            Assert.Equal(1, PlayerPrefs.GetInt("isFirst_LaunchGame"));
            Wait(4);
            Assert.True(GameManager.instance != null);
        }

        // Later: after a first launch, or with a level won, Play opens home and the tab bar.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LaterPlayOpensHome(bool levelWon)
        {
            if (levelWon)
            {
                Config.LevelCurrent = 1;
            }
            else
            {
                PlayerPrefs.SetInt("isFirst_LaunchGame", 1);
            }
            Do("FormMenu.OnClickPlay", "wait 1");
            Assert.True(Ui.formHome.isOpened);
            Assert.True(Ui.formTab.isOpened);
            Assert.False(Ui.formMenu.isOpened);
            Assert.False(Ui.formLoading.isOpened);
        }
    }
}
