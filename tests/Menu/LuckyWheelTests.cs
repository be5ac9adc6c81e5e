/*
 * Exercises the lucky wheel: spins paid for with videos, and the prize each of its eight slots
 * pays. Prize checks call a slot's reward directly, then compare Config and PlayerPrefs against
 * the launch baseline of 500 gold and 10 gems.
 */
using UnityEngine;
using Xunit;

namespace Menu
{
    public class LuckyWheelTests : MenuTest
    {
        // Each video (reward 1) counts a spin, reveals the daily video tasks (first and
        // third spin) and plays a round; the wheel closes back to home.
        [Fact]
        public void VideoSpinsPlayRoundsAndRevealDailyTasks()
        {
            GoHome();
            int rounds = 0;
            // Counts every reward the mini controller raises, so rounds measures rounds played
            // whatever slot is hit.
            Ui.miniController.onReward.AddListener(slot => rounds++);
            Do("UIManager.OpenLuckyWheel", "FormLuckyWheel.WatchToSpin");
            Assert.True(Ui.formluckyWheel.isOpened);
            // After one spin, task 7 is revealed and task 8 still waits for the third spin.
            Assert.Equal(1, DailyrewardData.instance.lst[7].IsReveal);
            Assert.Equal(0, DailyrewardData.instance.lst[8].IsReveal);
            Do("FormLuckyWheel.WatchToSpin", "FormLuckyWheel.WatchToSpin", "wait 1");
            // One WatchToSpin plus two more makes three spins, and the one-second wait lets the
            // last round finish.
            Assert.Equal((3, 3), (rounds, Config.SpinWheelVideo));
            Assert.Equal(1, DailyrewardData.instance.lst[8].IsReveal);
            Assert.False(Ui.formluckyWheel.isPlaying);
            Do("FormLuckyWheel.CloseWheel");
            Assert.False(Ui.formluckyWheel.isOpened);
            Assert.True(Ui.formHome.isOpened);
        }

        [Theory]
        [InlineData(0, 2, 500, 0, 10)]
        [InlineData(1, 1, 500, 0, 10)]
        [InlineData(2, 1, 700, 0, 10)]
        [InlineData(3, 1, 500, 1, 10)]
        [InlineData(4, 3, 500, 0, 10)]
        [InlineData(5, 1, 500, 0, 12)]
        [InlineData(6, 1, 500, 0, 11)]
        [InlineData(7, 1, 1000, 0, 10)]
        public void WheelSlotPaysItsPrize(int slot, int lvChar, int gold, int beans, int gems)
        {
            // The slot is appended to the call text, e.g. "FormLuckyWheel.Reward 2" lifts gold
            // from 500 to 700.
            Do("FormLuckyWheel.Reward " + slot);
            Assert.Equal((lvChar, gold, beans, gems), (Config.LvChar, Config.Gold, Config.Beans, Config.Gem));
            // Only slot 1 stores a keytimeRemove value; every other slot leaves the key empty.
            Assert.Equal(slot == 1, PlayerPrefs.GetString("keytimeRemove") != "");
        }
    }
}
