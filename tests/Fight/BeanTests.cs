/*
 * Each test starts a fight at level index 5, casts skill 4 and waits 3 s so that mana drops below
 * its maximum. It then refills by one route: a saved bean, 500 gold, the bean form's video, or the
 * shop's bean video when gold is 0.
 */
using UnityEngine;
using Xunit;

namespace Fight
{
    // The bean button refills the hero with a bean, else with 500 gold.
    public class BeanTests : FightTest
    {
        [Fact]
        public void UseBeans_SpendsABeanAndRefills()
        {
            FightAt(5, ("beans", 1));
            Do("GameView.OnClickSkill 4", "wait 3");
            Do("ButtonManager.OnClickUseBeans");

            // The bean count is checked in the manager, the config, the saved pref and the label,
            // so all four must stay in step.
            Assert.Equal(0, Manager.CountBeans);
            Assert.Equal(0, Config.Beans);
            Assert.Equal(0, PlayerPrefs.GetInt("beans"));
            Assert.Equal("0", Manager.txt_Beans.text);
            Assert.Equal(View.MaxManaPL, View.Mana);
            Assert.Equal(View.MaxHealth, View.Health);
            // Gold stays at its starting 500 because the bean paid for the refill.
            Assert.Equal(500, Config.Gold);
        }

        [Fact]
        public void NoBean_500GoldRefills_TheNoteHidesAfterItsClip()
        {
            FightAt(5);
            Do("GameView.OnClickSkill 4", "wait 3");
            Do("ButtonManager.OnClickUseBeans");

            // The starting 500 minus the 500 refill price.
            Assert.Equal(0, Config.Gold);
            Assert.Equal("0", Manager.txt_Gold.text);
            Assert.Equal(View.MaxManaPL, View.Mana);
            Assert.True(Manager.btnManager.animDecGold.gameObject.activeSelf);
            // AnimEvent.EndDecGold at the clip's end.
            Wait(1.5f);
            Assert.False(Manager.btnManager.animDecGold.gameObject.activeSelf);
        }

        // The bean form's video (reward 4) refills the mana and closes the form.
        [Fact]
        public void BeanFormVideo_RefillsManaAndCloses()
        {
            FightAt(5);
            Do("GameView.OnClickSkill 4", "wait 3", "FormBean.Open");
            // Without this the refill check below would pass even if nothing refilled.
            Assert.True(View.Mana < View.MaxManaPL);

            Do("CC_Interface.ShowVideoAd 4");
            Assert.Equal(View.MaxManaPL, View.Mana);
            Assert.False(Manager.formBean.isOpened);
            Assert.False(View.isChangeMap);
        }

        [Fact]
        public void BeanVideo_InTheShop_GivesFullPower()
        {
            // With no gold, the bean button opens the shop instead.
            FightAt(5, ("key_gold", 0));
            Do("GameView.OnClickSkill 4", "wait 3", "ButtonManager.OnClickUseBeans");
            Assert.True(Manager.formShops.obj_BeanVideo.activeSelf);

            Do("FormCoins.WatchVideoToEarnBeans");
            Assert.True(Manager.isWatchedEarnBean);
            Assert.Equal("Full Power ! Ready to Fight", Manager.popupInfor.strInfor);
            Assert.Equal(View.MaxManaPL, View.Mana);
        }
    }
}
