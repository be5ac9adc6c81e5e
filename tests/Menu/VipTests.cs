/*
 * Tests the VIP panel: how mission progress at VIP 0 drives the home dot, the completion
 * percentage and the claim button, what a claim pays, and how a level's reward texts render.
 * DoMissions writes MissionVIP counters directly before GoHome, so the home form and the panel
 * read the seeded progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class VipTests : MenuTest
    {
        /// <summary>
        /// Marks the coin and video missions done and sets the match wins, so one win completes all
        /// three VIP 0 missions and zero completes two.
        /// </summary>
        static void DoMissions(int wins)
        {
            MissionVIP.instance.MatchWin = wins;
            MissionVIP.instance.CoinEarn = 1000;
            MissionVIP.instance.TimeWatchVideo = 1;
        }

        // VIP 0's missions done, its claim pays gems, beans and gold and raises the VIP level.
        [Fact]
        public void ClaimingACompletedVipLevelPaysAndRaisesIt()
        {
            DoMissions(1);
            GoHome();
            Do("UIManager.OpenVipPanel", "wait 1");
            FormVIP vip = Ui.formVip;
            Assert.Equal("You: VIP 0", vip.txt_MyVip.text);
            // In a level's row, child 6 holds the win mission's text and child 9 its VIP target.
            Assert.Equal("Win 1 match", vip.lstVips.transform.GetChild(0).GetChild(6).GetComponent<Text>().text);
            Assert.Equal("Reach VIP 1", vip.lstVips.transform.GetChild(0).GetChild(9).GetComponent<Text>().text);
            Do("FormVIP.OnclickReward");
            // The claim lifts gems 10 to 15, beans 0 to 1 and gold 500 to 1000, matching the
            // popup's +500, +1 and +5.
            Assert.Equal((15, 1, 1000), (Config.Gem, Config.Beans, Config.Gold));
            Assert.Equal((1, 1), (Config.Vip, MissionVIP.instance.VipCurrent));
            // vip_claim0 records the VIP 0 claim, and that level's claim button turns off.
            Assert.Equal(1, PlayerPrefs.GetInt("vip_claim0"));
            Assert.False(vip.lstBtn_Claims[0].interactable);
            Assert.True(vip.popupGift.isOpened);
            Assert.Equal(new[] { "+500", "+1", "+5" }, vip.popupGift.lstTextGift.Select(t => t.text));
            Assert.Equal("You: VIP 1", vip.txt_MyVip.text);
            Do("FormVIP.Next", "FormVIP.Next", "FormVIP.Previous");
            // Two Next and one Previous make a net step of one, ending on level 2.
            Assert.Equal(2, vip.vipPoint_Current);
            Do("PopupGift.OnClickOk", "UIManager.CloseVipPanel");
            Assert.False(vip.isOpened);
            Assert.True(Ui.formHome.isOpened);
        }

        // A level is claimable (home dot, 100%, claim button) only when all its missions are done.
        [Theory]
        [InlineData(0, "66.66667%", false)]
        [InlineData(1, "100%", true)]
        public void VipLevelIsClaimableWhenAllMissionsAreDone(int wins, string percent, bool claimable)
        {
            DoMissions(wins);
            GoHome();
            Assert.Equal(claimable, Ui.formHome.notifi_Vip.activeSelf);
            Do("UIManager.OpenVipPanel");
            // The first child of child 3 is the row's progress label.
            Text shown = Ui.formVip.lstVips.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>();
            // Two of three missions done gives 2 / 3 × 100, shown as "66.66667%".
            Assert.Equal(percent, shown.text);
            Assert.Equal(claimable, Ui.formVip.lstBtn_Claims[0].interactable);
        }

        // A level of two rewards shows the second on its gift's value text.
        [Fact]
        public void VipLevelWithTwoRewardsShowsBothValues()
        {
            GoHome();
            Do("UIManager.OpenVipPanel");
            // Removing the third reward leaves VIP 1 with two, and RenderVipdata 1 redraws that
            // row from the shortened list.
            Ui.formVip.lst_VipClass[1].lstRewards.RemoveAt(2);
            Do("FormVIP.RenderVipdata 1");
            Transform beans = Ui.formVip.lstVips.transform.GetChild(1).GetChild(13);
            // Child 13 holds the second reward, whose two texts show the amount "2" and the name
            // "beans".
            Assert.Equal(("2", "beans"), (beans.GetChild(0).GetComponent<Text>().text, beans.GetChild(1).GetComponent<Text>().text));
        }
    }
}
