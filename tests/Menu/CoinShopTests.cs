/*
 * Opens the coin shop from home and checks its tabs, sale prices, purchases through the store
 * client (refused unless TestPays is set, paid when it is), the ad-free day, the video cooldowns
 * and restoring purchases.
 */
using UnityEngine;
using Xunit;

namespace Menu
{
    public class CoinShopTests : MenuTest
    {
        // The shop opens on a tab with its sale prices; the store does not pay, so the
        // panel closes and nothing is granted.
        [Fact]
        public void ShopShowsSalePricesAndAnUnpaidPurchaseGrantsNothing()
        {
            GoHome();
            Do("UIManager.OpenShopCoins", "FormCoins.SelectTab 1");
            FormCoins coins = Ui.formcoins;
            Assert.True(coins.isOpened);
            Assert.True(coins.lstScrolls[1].activeSelf);
            Assert.False(coins.lstScrolls[0].activeSelf);
            // Each shop entry shows the base amount and the amount with the 20 percent sale: 1,000
            // gold becomes 1,200.
            Assert.Equal(("1,000", "1,200"), (coins.lstTextDefault[0].text, coins.lstTextEarning[0].text));
            Assert.Equal(("10", "12"), (coins.lstTextDefault_gem[0].text, coins.lstTextEarn_Gem[0].text));
            Assert.Equal("+500", coins.txtCoinAddbean[0].text);
            Do("FormCoins.BuyGems 14", "FormCoins.BuyCoin 0");
            // Both products are requested in tap order, but the store does not pay.
            Assert.Equal(new[] { "gempack1", "goldpack1" }, UM_InAppPurchaseManager.Client.Asked);
            Assert.False(Ui.obj_panelIAP.activeSelf);
            // The starting 500 gold and 10 gems stay as they were.
            Assert.Equal((500, 10), (Config.Gold, Config.Gem));
            Assert.Equal(0, MissionVIP.instance.SpentDollar);
        }

        // Paid by the test: each kind of pack grants what it sells and counts the dollars spent.
        [Theory]
        [InlineData("FormCoins.BuyCoin 0", "key_gold", 1700, 1)]
        [InlineData("FormCoins.BuyBeans 8", "beans", 5, 1)]
        [InlineData("FormCoins.BuyGems 15", "key_gem", 40, 2)]
        [InlineData("FormCoins.BuyRemoveAds 25", "keytimeForever", 1, 10)]
        [InlineData("FormCoins.BuyDoubleCoin 26", "iap_double", 1, 3)]
        public void PaidPurchaseGrantsItsPack(string tap, string key, int value, int dollars)
        {
            GoHome();
            Do("UIManager.OpenShopCoins");
            UM_InAppPurchaseManager.Client.TestPays = true;
            Do(tap);
            Assert.Equal(value, PlayerPrefs.GetInt(key));
            Assert.Equal(dollars, MissionVIP.instance.SpentDollar);
            Assert.False(Ui.obj_panelIAP.activeSelf);
            Assert.True(Ui.formcoins.popInfor.isOpened);
        }

        // A day without ads (and 5,000 gold) counts down in the shop.
        [Fact]
        public void PaidAdFreeDayStartsItsCountdown()
        {
            GoHome();
            Do("UIManager.OpenShopCoins");
            UM_InAppPurchaseManager.Client.TestPays = true;
            Do("FormCoins.BuyRemoveAds 22", "wait 1.2");
            Assert.True(Ui.formcoins.obj_remove.activeSelf);
            // The day counts down from 24 hours, so about a second later it reads 23:59:5x.
            Assert.StartsWith("23:59:5", Ui.formcoins.txt_time.text);
            // The day also pays 5,000 gold on top of the starting 500.
            Assert.Equal("5,500", Ui.formTab.txt_coins.text);
            Assert.Equal(1, MissionVIP.instance.SpentDollar);
        }

        // The coin and bean video cooldowns count one second a second, however often the shop opens
        // or a video pays.
        [Theory]
        [InlineData("FormCoins.WatchVideoToEarnCoins;FormTab.OnClickBack;wait 1;UIManager.OpenShopCoins;UIManager.OpenShopCoins", false, "00:04:48")]
        [InlineData("FormCoins.WatchVideoToEarnCoins;FormCoins.WatchVideoToEarnBeans", false, "00:04:49")]
        [InlineData("FormCoins.WatchVideoToEarnBeans;FormCoins.WatchVideoToEarnCoins", true, "00:04:49")]
        public void ShopCooldownsCountOneSecondASecond(string taps, bool bean, string shown)
        {
            GoHome();
            Do("UIManager.OpenShopCoins");
            Do(taps.Split(';'));
            Wait(10);
            Assert.Equal(shown, bean ? Ui.formcoins.txt_TimeBean.text : Ui.formcoins.txt_TimeCoin.text);
        }

        [Theory]
        [InlineData(true, "Completed: Restore Purchase Completed")]
        [InlineData(false, "Failed: Nothing to Restore")]
        public void RestoreReportsOwnedProducts(bool bought, string shown)
        {
            GoHome();
            Do("UIManager.OpenShopCoins");
            UM_InAppPurchaseManager.Client.TestPays = bought;
            Do("FormCoins.BuyDoubleCoin 26", "FormCoins.RestorePurchase");
            // With TestPays false the double-coin purchase fails, so there is nothing to restore;
            // Shown records the native popups in order.
            Assert.Equal(shown, IOSNativePopUpManager.Shown[0]);
        }
    }
}
