/*
 * Checks how the menu scene starts: on a fresh launch, after returning from a match through each
 * back target, and on a relaunch that reuses a saved state file. Each test drives the scene
 * through helpers inherited from MenuTest, then reads form flags, PlayerPrefs and Config values.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class LaunchTests : MenuTest
    {
        // The menu opens a second after Start with the settings, VIP data and news page.
        [Fact]
        public void LaunchOpensTheMenuAndTheNewsOnce()
        {
            Assert.True(Ui.formMenu.isOpened);
            Assert.False(Ui.formLoadingGame.isOpened);
            Assert.False(Ui.formHome.isOpened);
            Assert.True(Ui.obj_PageNews.activeSelf);
            // The news page counter lives under the "page_news_ver2.7" key and reads 1 after this
            // launch.
            Assert.Equal(1, PlayerPrefs.GetInt("page_news_ver2.7"));
            Assert.Equal(8, Ui.formVip.lst_VipClass.Count);
            Assert.Same(Ui.spriSound[1], Ui.btnSound.GetComponent<Image>().overrideSprite);
            Assert.True(Ui.audioMusic.isPlaying);
            // 500 gold and 10 gems is the fresh-launch baseline that the reward tests in other
            // files measure against.
            Assert.Equal((500, 10), (Config.Gold, Config.Gem));
        }

        [Theory]
        [InlineData("BackHome", "FormHome")]
        [InlineData("BackShop", "FormShopHeroes")]
        [InlineData("BackMap", "FormStoryPlay")]
        public void LaunchAfterAMatchOpensTheFormItsIndexLoadNames(string back, string opens)
        {
            // The back value picks the form that opens in place of the menu and news.
            BackFromMatch(back);
            Assert.True(Form(opens).isOpened);
            Assert.True(Ui.formTab.isOpened);
            Assert.False(Ui.formMenu.isOpened);
            Assert.False(Ui.obj_PageNews.activeSelf);
        }

        [Fact]
        public void ProgressAndSettingsAreKeptForTheNextLaunch()
        {
            // Both Start calls get the same temporary file, so the second launch reads what the
            // first one saved.
            string file = Path.GetTempFileName();
            Game.Start(file);
            Wait(2);
            GoHome();
            Do("UIManager.OnClickMusic", "UIManager.OpenFreeCoins", "FormFreeCoins.LikePage");
            Game.Start(file);
            Wait(2);
            File.Delete(file);
            // 700 is the 500 start gold plus 200 from the like-page action, and music stays off
            // because OnClickMusic toggled it.
            Assert.Equal(700, Config.Gold);
            Assert.False(Ui.audioMusic.isPlaying);
            Assert.False(Ui.obj_PageNews.activeSelf);
        }
    }
}
