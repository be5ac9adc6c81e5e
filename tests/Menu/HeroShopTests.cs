using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class HeroShopTests : MenuTest
    {
        /// <summary>
        /// Looks up the shop's message popup, including an inactive one, so it can be found before
        /// it opens.
        /// </summary>
        static PopupInfor Infor => Ui.formShop.GetComponentInChildren<PopupInfor>(true);

        // The next transform level is bought with gold; the first one reveals an achievement.
        [Fact]
        public void BuyingTheNextTransformTakesGoldAndRaisesTheLevel()
        {
            // 5,000 gold covers the 2,000 cost of the next transform.
            Config.Gold = 5000;
            GoHome();
            Do("UIManager.OpenFormShopHeroes", "FormShopHeroes.SelectHero 1", "FormShopHeroes.SetInforTransform 3");
            FormShopHeroes shop = Ui.formShop;
            Assert.Equal(("2,000", "900,000"), (Shown("txt_costTransform"), Shown("txt_Power")));
            Assert.Equal("UNLOCK", shop.str_STTBtn);
            Do("FormShopHeroes.BuyTransform");
            // 5,000 less 2,000 leaves 3,000, and the level rises from 1 to 2.
            Assert.Equal(3000, Config.Gold);
            Assert.Equal(2, Config.LvChar);
            Assert.Equal(2, MissionVIP.instance.OpenSSJGoku);
            Assert.Equal("ACTIVED", shop.str_STTBtn);
            // The first transform reveals achievement 1, which the notice then names.
            Assert.Equal(1, AchievementData.instance.lst[1].IsRevaled);
            Assert.True(shop.GetComponentInChildren<PopupBuyHeroes>(true).isOpened);
            Assert.Equal("Buy your first Goku transform", Find<FormNotifiAchie>().txt_des.text);
        }

        static string Shown(string label)
        {
            return Ui.formShop.transform.Find(label).GetComponent<Text>().text;
        }

        [Theory]
        [InlineData("FormShopHeroes.SelectHero 2", UIConstant.GlobalData.NotifiKillVegetaFirst)]
        [InlineData("FormShopHeroes.SelectHero 3", "COMING SOON !!!")]
        [InlineData("FormShopHeroes.SetInforTransform 5", "You Need Unlock G-SSJ 3 First !")]
        [InlineData("FormShopHeroes.SetInforTransform 21", UIConstant.GlobalData.comingSoon)]
        public void ATransformThatCannotBeBoughtIsExplained(string select, string message)
        {
            Config.Gold = 50000;
            GoHome();
            Do("UIManager.OpenFormShopHeroes", select, "FormShopHeroes.BuyTransform");
            Assert.True(Infor.isOpened);
            Assert.Equal(message, Infor.strInfor);
            Assert.Equal(50000, Config.Gold);
        }

        [Fact]
        public void LeavingWithHero2LockedSwitchesBackToHero1()
        {
            GoHome();
            Do("UIManager.OpenFormShopHeroes", "FormShopHeroes.SelectHero 2");
            Assert.Equal(2, Config.IndexHero);
            Do("FormTab.OnClickBack");
            // Hero 2 is locked, so leaving the shop switches back to hero 1 and saves that choice.
            Assert.Equal(1, Config.IndexHero);
            Assert.Equal(1, PlayerPrefs.GetInt(UIConstant.GlobalData.idChar));
            Assert.True(Ui.formHome.isOpened);
        }

        // The sale offer the fight left sells the next level at 0.8 of its cost.
        [Fact]
        public void SaleOfferSellsTheNextLevelCheaper()
        {
            // Leaves a sale offer for transform id 2, which makes the home sale button appear.
            PlayerPrefs.SetInt("sale_trans_goku_id_2", 1);
            Config.Gold = 2000;
            GoHome();
            Assert.True(Ui.formHome.btnSaleHeroes.gameObject.activeSelf);
            Do("FormHome.OpenBuySaleHeroes");
            FormBuySales sale = Ui.formBuySales;
            // The transform costs 2,000, and at 0.8 that is 1,600.
            Assert.Equal(("G-SSJ: 3", "1,600"), (sale.txt_Transform.text, sale.txt_Cost.text));
            Do("FormBuySales.BuyHero");
            // 2,000 less 1,600 leaves 400, and the level rises to 2.
            Assert.Equal((400, 2), (Config.Gold, Config.LvChar));
            Assert.Equal(2, MissionVIP.instance.OpenSSJGoku);
            Assert.False(sale.isOpened);
            Assert.False(Ui.formHome.btnSaleHeroes.gameObject.activeSelf);
        }

        [Fact]
        public void SaleOfferWithoutEnoughGoldOpensTheGuide()
        {
            PlayerPrefs.SetInt("sale_trans_goku_id_2", 1);
            GoHome();
            Do("FormHome.OpenBuySaleHeroes", "FormBuySales.BuyHero");
            // The starting 500 gold does not cover 1,600, so nothing changes and the guide opens.
            Assert.Equal((500, 1), (Config.Gold, Config.LvChar));
            Assert.True(Ui.formGuide.isOpened);
            Assert.Equal(UIConstant.GlobalData.notEnoughCoin, Ui.formGuide.txt_des.text);
        }
    }
}
