/*
 * Opens the coin shop from inside a match by tapping the bean button with no gold, then checks
 * what a store purchase grants depending on whether the store client is set to pay. OpenBeanShop
 * must run first; it leaves the fight paused.
 */
using Xunit;

namespace Fight
{
    // The coin shop opened in a match (the bean button without beans or gold), paid by the store only when a test says so.
    public class ShopInMatchTests : FightTest
    {
        void OpenBeanShop()
        {
            FightAt(5, ("key_gold", 0));
            Do("ButtonManager.OnClickUseBeans");
            Assert.True(Manager.formShops.isOpened);
            Assert.True(Manager.formShops.lstScrolls[2].activeSelf);
            // isChangeMap set means the fight is paused while the shop is open.
            Assert.True(View.isChangeMap);
        }

        [Fact]
        public void UnpaidPack_ClosesTheLoadingPanel_GrantsNothing()
        {
            OpenBeanShop();
            Do("FormCoins.BuyBeans 8");

            // Asked records each product id requested from the store.
            Assert.Contains("beanpack1", UM_InAppPurchaseManager.Client.Asked);
            Assert.False(Manager.loadingIAP.activeSelf);
            Assert.Equal(0, Manager.CountBeans);
            Assert.Equal(0, Config.Gold);
        }

        [Fact]
        public void PaidBeanPack_AddsItsBeansAndGold()
        {
            OpenBeanShop();
            UM_InAppPurchaseManager.Client.TestPays = true;
            Do("FormCoins.BuyBeans 8");

            // A paid bean pack gives 5 beans and 500 gold.
            Assert.Equal(5, Manager.CountBeans);
            Assert.Equal("5", Manager.txt_Beans.text);
            Assert.Equal(500, Config.Gold);
            Assert.False(Manager.loadingIAP.activeSelf);
            Assert.True(Manager.popupInfor.isOpened);
            Assert.True(Manager.popupInfor.obj_Success.activeSelf);
            Assert.Equal("Your Purchase was successful", Manager.popupInfor.strInfor);

            // Closing the shop resumes the fight.
            Do("FormCoins.ClosePanel");
            Assert.False(View.isChangeMap);
            // The hero's collider is enabled again once the fight resumes.
            Assert.True(View.playerView.capsulecoll.enabled);
        }

        [Fact]
        public void PaidGoldPack_AddsGoldWithTheSale()
        {
            OpenBeanShop();
            UM_InAppPurchaseManager.Client.TestPays = true;
            Do("FormCoins.BuyCoin 1");

            // 2500 gold and the 20 percent sale.
            Assert.Equal(3000, Config.Gold);
            Assert.Equal(3000, MissionVIP.instance.CoinEarn);
            Assert.False(Manager.loadingIAP.activeSelf);
        }
    }
}
