/*
 * Each test wins a fight through Win, which casts skill 4, taps the boss down, waits for the end
 * form and then waits 3 s more so the gold has finished counting up. The tests check the gold
 * total and its doubling, either by video or by the iap_double purchase. They also check the
 * download offer on the third match and the rating offer on the tenth.
 */
using System;
using UnityEngine;
using Xunit;

namespace Fight
{
    // The end screen's gold, its doubling, its prompts and the way back to the Menu.
    public class EndScreenTests : FightTest
    {
        void Win()
        {
            Do("GameView.OnClickSkill 4", "wait 3");
            TapBossToTheEnd();
            Assert.True(WaitUntil(() => Manager.formEndGame.isOpened));
            Wait(3f);
        }

        [Fact]
        public void GoldCountsUp_VideoDoublesIt_BackToTheMap()
        {
            FirstFight();
            Win();
            Assert.Equal("2,000", Manager.formEndGame.txt_GoldTotal.text);
            Assert.True(Manager.formEndGame.btn_VideoCoin.gameObject.activeSelf);
            // The daily task "Play 1 match" is done and unclaimed.
            Assert.True(Manager.formEndGame.img_Notify.gameObject.activeSelf);

            Do("FormEndGame.WatchVideo", "wait 3");
            // The starting 500 plus the 2000 win doubled to 4000.
            Assert.Equal(500 + 2 * 2000, Config.Gold);
            Assert.Equal("4,000", Manager.formEndGame.txt_GoldTotal.text);
            Assert.True(Manager.formEndGame.img_chugnnhan.gameObject.activeSelf);
            // The video button goes once used, so the gold cannot be doubled twice.
            Assert.False(Manager.formEndGame.btn_VideoCoin.gameObject.activeSelf);
            // The daily task claimed here shows its own message.
            Do("FormEndGame.OpenDailyTask", "FormDailyReward.RewardDaily 0");
            Assert.StartsWith("Congratulations!", Manager.formDaily.popupInfor.strInfor);

            Do("FormEndGame.BackMap", "wait 6");
            Assert.True(GameManager.instance == null);
            Assert.True(UIManager.instance.formStoryPlay.isOpened);
        }

        [Fact]
        public void BoughtDoubleCoins_PayTwiceWithoutAVideo()
        {
            FightAt(1, ("iap_double", 1));
            Win();
            // Compares with goldAll rather than a fixed 2000, so the check holds for whatever this
            // level pays.
            Assert.Equal(500 + 2 * Manager.goldAll, Config.Gold);
            Assert.True(Manager.formEndGame.img_chugnnhan.gameObject.activeSelf);
            Assert.False(Manager.formEndGame.btn_VideoCoin.gameObject.activeSelf);
        }

        /// <summary>
        /// Today's date from UnbiasedTime, saved under timedaily as yyyy-MM-dd, for the offer
        /// tests.
        /// </summary>
        static (string, object) Today => ("timedaily", UnbiasedTime.Instance.Now().ToString("yyyy-MM-dd"));

        [Fact]
        public void ThirdMatch_OffersTheNewGame_DownloadPays5000()
        {
            // Two matches are already saved, so this win is the third.
            FightAt(1, Today, ("countmatch", 2));
            Win();
            Assert.True(Manager.formDownload.isOpened);
            Assert.Contains(CC_Interface.Current.nameAppPush, Manager.formDownload.txt_nameGame.text);

            int gold = Config.Gold;
            Do("FormDownload.OnclickDownload");
            Assert.Equal(gold + 5000, Config.Gold);
            // The link opened last must be the promoted game's.
            Assert.Equal(CC_Interface.Current.linkAppPush, Application.OpenedUrls[Application.OpenedUrls.Count - 1]);
            Assert.Equal(1, PlayerPrefs.GetInt("push"));
            Assert.False(Manager.formDownload.isOpened);
        }

        [Fact]
        public void TenthMatchFromLevel5_OffersRating_RateItPays3000()
        {
            // Level index 4 is level 5, and countmatch 9 makes this the tenth match.
            FightAt(4, Today, ("countmatch", 9));
            Win();
            Assert.True(Manager.formRate.isOpened);

            int gold = Config.Gold;
            Do("FormRate.RateIt");
            Assert.Equal(gold + 3000, Config.Gold);
            Assert.Equal(1, PlayerPrefs.GetInt("rated"));
            Assert.False(Manager.formRate.isOpened);
        }
    }
}
