using Xunit;

namespace Menu
{
    public class NavigationTests : MenuTest
    {
        // The leaderboard opens over home and closes back to it once fully shown.
        [Fact]
        public void LeaderBoardOpensAndClosesBackHome()
        {
            GoHome();
            Do("UIManager.OpenLeaderBoard", "FormLeaderBoard.CloseForm");
            Assert.True(Ui.formLeaderBoard.isOpened);
            Assert.False(Ui.formHome.isOpened);
            Do("wait 1", "FormLeaderBoard.CloseForm");
            Assert.False(Ui.formLeaderBoard.isOpened);
            Assert.True(Ui.formHome.isOpened);
        }

        // The tab bar shows the player's money and opens the shop on a tab; Back returns.
        [Fact]
        public void TabBarShowsMoneyOpensShopTabAndGoesBack()
        {
            Config.Gold = 1234567;
            GoHome();
            FormTab tab = Ui.formTab;
            Assert.Equal(("1,234,567", "10", "0"), (tab.txt_coins.text, tab.txt_Gems.text, tab.txt_beans.text));
            Do("FormTab.OpenShop 2");
            Assert.True(Ui.formcoins.isOpened);
            Assert.True(Ui.formcoins.lstScrolls[2].activeSelf);
            Assert.False(Ui.formHome.isOpened);
            Do("FormTab.OnClickBack");
            Assert.False(Ui.formcoins.isOpened);
            Assert.True(Ui.formHome.isOpened);
        }

        // Back goes to the form a tab was opened from (FormTab.tab_Prev), or from home to the menu.
        [Theory]
        [InlineData("", "FormHome", "FormMenu")]
        [InlineData("UIManager.OnClickAchievement", "FormAchievement", "FormHome")]
        [InlineData("UIManager.OpenDailyReward", "FormDailyReward", "FormHome")]
        [InlineData("UIManager.OpenVipPanel", "FormVIP", "FormHome")]
        [InlineData("UIManager.OpenFormShopHeroes;FormShopHeroes.OpenShop", "FormCoins", "FormShopHeroes")]
        [InlineData("FormTab.OpenFreeCoin;UIManager.OpenLuckyWheel", "FormLuckyWheel", "FormFreeCoins")]
        [InlineData("UIManager.OpenStorySingle 1;wait 4", "FormStoryPlay", "FormHome")]
        [InlineData("UIManager.OpenFreeCoins", "FormFreeCoins", "FormHome")]
        public void BackReturnsWhereTheTabCameFrom(string taps, string closes, string opens)
        {
            GoHome();
            Do(taps.Split(';'));
            Do("FormTab.OnClickBack");
            Assert.False(Form(closes).isOpened);
            Assert.True(Form(opens).isOpened);
        }

        // A tab tapped while the wheel spins changes nothing: home stays behind the wheel.
        [Theory]
        [InlineData("FormTab.OpenShop 0")]
        [InlineData("FormTab.OpenFreeCoin")]
        public void TabBarWaitsForTheWheelSpin(string tap)
        {
            GoHome();
            Do("UIManager.OpenLuckyWheel", "FormLuckyWheel.IsPlaying true", tap, "wait 1");
            Assert.True(Ui.formHome.isOpened);
            Assert.False(Ui.img_light.activeSelf);
        }

        // In a match the tab bar over the shop switches the shop's tabs.
        [Fact]
        public void TabBarInAMatchSwitchesShopTabs()
        {
            Config.Gold = 0;
            Do("FormMenu.OnClickPlay", "wait 6", "ButtonManager.OnClickUseBeans", "FormTab.OpenShop 1");
            FormCoins shop = GameManager.instance.formShops;
            Assert.True(shop.lstScrolls[1].activeSelf);
            Assert.False(shop.lstScrolls[2].activeSelf);
        }

        // The guide that too little gold opens leads to free coins or the shop, or closes.
        [Theory]
        [InlineData("FormGuide.GoToFreeCoins", "FormFreeCoins")]
        [InlineData("FormGuide.GoShop", "FormCoins")]
        [InlineData("FormGuide.OnclickClose", "FormShopHeroes")]
        public void GuideLeadsToGold(string tap, string opens)
        {
            GoHome();
            Do("UIManager.OpenFormShopHeroes", "FormShopHeroes.SetInforTransform 3", "FormShopHeroes.BuyTransform");
            Assert.True(Ui.formGuide.isOpened);
            Assert.Equal(UIConstant.GlobalData.notEnoughCoin, Ui.formGuide.txt_des.text);
            Assert.Equal((500, 1), (Config.Gold, Config.LvChar));
            Do(tap);
            Assert.False(Ui.formGuide.isOpened);
            Assert.True(Form(opens).isOpened);
        }
    }
}
