/*
 * Opens the daily task list and checks each task's progress, that a claim pays once, and that the
 * list resets with the day. The theory starts the game from a temporary save whose saved day is
 * today or yesterday and checks whether claims and the match count survive.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class DailyTaskTests : MenuTest
    {
        /// <summary>
        /// Returns row i of the daily list, whose child 3 holds the progress or GET button and
        /// child 5 the claimed mark.
        /// </summary>
        static Transform Row(int i) => Ui.formDailyReward.lstItems.transform.GetChild(i);

        // Progress per task, and a claim pays gold from 50 up, else gems, once.
        [Fact]
        public void DoneTasksShowGetAndPayGoldOrGems()
        {
            // Ten matches and two wins are enough for the tasks checked below; row 4 shows 2 of 3.
            Config.CountMatch = 10;
            Config.CountMatchWin = 2;
            GoHome();
            Do("UIManager.OpenDailyReward");
            Assert.True(Ui.formDailyReward.isOpened);
            Assert.Equal(("GET", "GET", "2/3", "GET"), (Progress(0), Progress(2), Progress(4), Progress(6)));
            Assert.False(Row(4).GetChild(3).GetChild(1).GetComponent<Button>().interactable);
            Do("FormDailyReward.RewardDaily 0", "FormDailyReward.RewardDaily 2");
            // Together the two claims add 50 gold and 5 gems: 500 becomes 550, 10 becomes 15.
            Assert.Equal((550, 15), (Config.Gold, Config.Gem));
            Assert.Equal(1, PlayerPrefs.GetInt("daily_claim2"));
            Assert.False(Row(0).GetChild(3).gameObject.activeSelf);
            Assert.True(Row(0).GetChild(5).gameObject.activeSelf);
            Assert.True(Ui.formDailyReward.popupInfor.isOpened);
            // After the day's reset the list shows the task to claim again.
            Do("FormDailyReward.ResetDaily", "UIManager.BackMain");
            Assert.True(Row(0).GetChild(3).gameObject.activeSelf);
            Assert.False(Row(0).GetChild(5).gameObject.activeSelf);
        }

        static string Progress(int i) => Row(i).GetChild(3).GetChild(0).GetComponent<Text>().text;

        // TimeDaily starts the tasks again when the saved day is not today.
        [Theory]
        [InlineData(0, 1, 5)]
        [InlineData(-1, 0, 0)]
        public void DailyTasksStartAgainOnANewDay(int days, int claimed, int matches)
        {
            string file = Path.GetTempFileName();
            // The game reads its saved values from this file, so the keys set below are what
            // Game.Start loads.
            PlayerPrefs.FilePath = file;
            PlayerPrefs.SetString("timedaily", DateTime.Now.AddDays(days).ToString("yyyy-MM-dd"));
            PlayerPrefs.SetInt("daily_claim0", 1);
            PlayerPrefs.SetInt("countmatch", 5);
            Game.Start(file);
            Wait(2);
            Assert.Equal(claimed, DailyrewardData.instance.lst[0].IsClaim);
            Assert.Equal(matches, Config.CountMatch);
            // The list shows the day's claims.
            GoHome();
            Do("UIManager.OpenDailyReward");
            File.Delete(file);
            Assert.Equal(claimed == 1, Row(0).GetChild(5).gameObject.activeSelf);
        }
    }
}
