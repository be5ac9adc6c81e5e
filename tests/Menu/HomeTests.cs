/*
 * Opens home with one achievement revealed and one match played, checks the notice dots, the sale
 * banner and the hero buttons, then toggles sound and music through the settings panel and checks
 * that the choice is saved and kept when the panel is reopened.
 */
using Core.Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class HomeTests : MenuTest
    {
        // Home with its notice dots, hero buttons and sale banner; the settings toggles persist.
        [Fact]
        public void HomeShowsNoticesHeroesAndSaleAndSettingsToggle()
        {
            // A revealed achievement makes the home achievement dot show.
            new AchievementFactory().SaveReveal(0, AchievementData.instance.lst);
            Config.CountMatch = 1;
            GoHome();
            FormHome home = Ui.formHome;
            Assert.True(home.notifi_archivement.activeSelf);
            Assert.True(home.notifi_daily.activeSelf);
            Assert.False(home.notifi_Vip.activeSelf);
            Assert.True(home.img_SaleShop.gameObject.activeSelf);
            Assert.Equal("20%", home.txt_Sale.text);
            // Goku's button shows the sprite at index 1 of its list.
            Assert.Same(home.lst_ImgSelectGoku[1], home.btn_Goku.transform.GetChild(0).GetComponent<Image>().overrideSprite);
            Assert.True(home.btn_Vegeta.transform.GetChild(6).gameObject.activeSelf);

            // The first taps turn sound and music off.
            Do("FormHome.OnSetting", "UIManager.OnClickSound", "UIManager.OnClickMusic", "wait 1.5");
            Assert.True(home.pn_runSetting.activeSelf);
            // Closed, the panel and its fake back hide; opened again, the toggles are kept.
            Do("FormHome.OnSetting", "wait 1");
            Assert.False(home.pn_runSetting.activeSelf || home.img_FakeBack.gameObject.activeSelf);
            Do("FormHome.OnSetting");
            Assert.True(home.pn_runSetting.activeSelf);
            // Off is saved as 0 for both keys.
            Assert.Equal((0, 0), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music")));
            Assert.False(SoundManager.isSound);
            Assert.Same(Ui.spriSound[0], Ui.btnSound.GetComponent<Image>().overrideSprite);
            Assert.False(Ui.audioMusic.isPlaying);
            // Tapping again turns both back on.
            Do("UIManager.OnClickSound", "UIManager.OnClickMusic", "wait 1");
            Assert.True(SoundManager.isSound);
            Assert.True(Ui.audioMusic.isPlaying);
        }
    }
}
