/*
 * Covers the save-me form that opens after LoseHero: reviving for one gem, reviving through a
 * watched video, buying gems when there are none, and the loss when the countdown reaches zero.
 * The countdown shows 9 a second and a half after the fall and ends the match about ten seconds
 * later.
 */
using UnityEngine;
using Xunit;

namespace Fight
{
    // The save-me offer after the hero falls; the loss when it runs out.
    public class SaveMeTests : FightTest
    {
        [Fact]
        public void BuyReborn_WithAGem_RevivesTheHero()
        {
            FightAt(5);
            LoseHero();
            Wait(1.5f);
            Assert.True(Manager.formSaveMe.isOpened);
            // The hero starts with 10 gems, which the form reports.
            Assert.Equal("-1", Manager.formSaveMe.txt_costCoins.text);
            Assert.Equal("You have 10", Manager.formSaveMe.txt_GemYouHave.text);

            Do("FormSaveMe.BtnBuyReborn", "wait 1");
            // One gem is spent on the reborn: 10 becomes 9.
            Assert.Equal(9, Config.Gem);
            Assert.False(Manager.formSaveMe.isOpened);
            Assert.Equal(View.MaxHealth, View.Health);
            Assert.True(View.thePlayer.activeSelf);
            // A revived hero comes back shielded and at full health.
            Assert.True(View.playerView.isShield);
            Assert.False(Manager.isEndGame);
        }

        [Fact]
        public void BuyReborn_InTheLastSecond_TheMatchGoesOn()
        {
            FightAt(5);
            LoseHero();
            // "0" shows for a second before the countdown ends the match.
            Assert.True(WaitUntil(() => Manager.formSaveMe.txt_Count.text == "0", 12f));
            // 0.6 seconds into the last second, so the tap lands just before the countdown would
            // end the match.
            Wait(0.6f);
            Do("FormSaveMe.BtnBuyReborn", "wait 3");
            Assert.False(Manager.formTitle.isOpened);
            Assert.False(Manager.formEndGame.isOpened);
        }

        [Fact]
        public void CountdownRunsOut_MatchLost_LevelDownByTwo()
        {
            FightAt(5);
            LoseHero();
            Wait(1.5f);
            Assert.Equal("9", Manager.formSaveMe.txt_Count.text);

            // Twelve seconds carry the count past zero.
            Wait(12f);
            Assert.True(Manager.formEndGame.isOpened);
            Assert.False(Manager.isWin);
            // The fight was at level 5; losing drops it by two to 3.
            Assert.Equal(3, Config.LevelCurrent);
            Assert.Equal("6", Manager.formEndGame.txt_Level.text);
            // The map offers to put the level back.
            Assert.Equal(1, LoadSceneManager.current.isCheckShowRemove);
        }

        [Fact]
        public void Video_AllowsTheRebornAndHoldsTheCountdown()
        {
            FightAt(5);
            LoseHero();
            Wait(1.5f);
            Do("FormSaveMe.BtnWatchVideo");
            string count = Manager.formSaveMe.txt_Count.text;
            Wait(3f);

            Assert.True(Manager.isCanReborn);
            Assert.True(Manager.popupInfor.isOpened);
            Assert.Equal("Respawn now! Are you ready?", Manager.popupInfor.strInfor);
            // The count is unchanged after three seconds, so the countdown stays held while the
            // revive message is open.
            Assert.Equal(count, Manager.formSaveMe.txt_Count.text);

            // Closing the message revives the hero; the next fall counts down to the loss.
            Do("PopupInfor.OnClickOk", "wait 1");
            Assert.False(Manager.isCanReborn);
            Assert.False(Manager.formSaveMe.isOpened);
            Assert.Equal(View.MaxHealth, View.Health);
            LoseHero();
            // The video was used once, so this fall runs the full countdown, and 13.5 seconds
            // cover it and the end.
            Wait(13.5f);
            Assert.True(Manager.formEndGame.isOpened);
        }

        [Fact]
        public void NoGems_OpensTheGemShop_APaidPackPaysTheReborn()
        {
            // Overrides the saved gems to zero so the reborn cannot be paid.
            FightAt(5, ("key_gem", 0));
            LoseHero();
            Wait(1.5f);
            Do("FormSaveMe.BtnBuyReborn");
            Assert.True(Manager.formShops.isOpened);
            Assert.True(Manager.formShops.lstScrolls[1].activeSelf);
            Assert.True(Manager.formSaveMe.txt_NotEnoughCoins.activeSelf);

            // From here the store client reports purchases as paid.
            UM_InAppPurchaseManager.Client.TestPays = true;
            Do("FormCoins.BuyGems 14");
            // 10 gems and the 20 percent sale.
            Assert.Equal(12, Config.Gem);
            Assert.Equal("You have 12", Manager.formSaveMe.txt_GemYouHave.text);
            Assert.False(Manager.loadingIAP.activeSelf);

            Do("FormSaveMe.BtnBuyReborn", "wait 1");
            // The reborn now takes one of the 12 gems.
            Assert.Equal(11, Config.Gem);
            Assert.Equal(View.MaxHealth, View.Health);
        }
    }
}
