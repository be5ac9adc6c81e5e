/*
 * Taps the loot box on the menu: the first two taps only wiggle it, the third opens it and draws a
 * reward, which is paid only after the opening finishes. A second test draws many times to reach
 * the odds used after a long run of common rewards.
 */
using System;
using Xunit;

namespace Menu
{
    public class CapsuleTests : MenuTest
    {
        // The third tap opens the capsule; the drawn reward is paid when it has opened.
        [Fact]
        public void ThreeTapsOpenTheCapsuleAndPayTheReward()
        {
            LootBoxPlugin box = Find<LootBoxPlugin>();
            FormCapsules form = box.formCapsule;
            Do("LootBoxPlugin.OnMouseDown", "LootBoxPlugin.OnMouseDown");
            Assert.False(form.isPlaying);
            Assert.True(box.Fx_wiggle.activeSelf);
            Do("LootBoxPlugin.OnMouseDown");
            Assert.True(form.isPlaying);
            // The drawn index is recovered by stripping the text prefix and finding the rest in
            // box.reward.
            int id = Array.IndexOf(box.reward, box.rewardText.text.Replace("You got : ", ""));
            Assert.InRange(id, 0, 4);
            // Right after opening, the starting 500 gold, 10 gems and 0 beans are unchanged.
            Assert.Equal((500, 10, 0), (Config.Gold, Config.Gem, Config.Beans));
            Wait(3);
            Assert.False(form.isPlaying);
            Assert.Equal((500 + form.lstGold[id], 10 + form.lstGems[id], form.lstBeans[id]), (Config.Gold, Config.Gem, Config.Beans));
        }

        // Common rewards past the highest spend threshold (30) give the odds that lean most toward rare.
        [Fact]
        public void CommonRewardsPastTheHighestThresholdLeanMostTowardRare()
        {
            LootBoxPlugin box = Find<LootBoxPlugin>();
            int spent = 0, id;
            do
            {
                Do("LootBoxPlugin.OnMouseDown", "LootBoxPlugin.OnMouseDown", "LootBoxPlugin.OnMouseDown", "wait 3");
                id = Array.IndexOf(box.reward, box.rewardText.text.Replace("You got : ", ""));
                // Each draw adds 10; a rare one (index above 2) restarts the tally at 10. The loop
                // stops on a common draw once the tally reaches 40, for example after four common
                // draws in a row.
                spent = (id > 2 ? 0 : spent) + 10;
            } while (id > 2 || spent < 40);
            Assert.Equal(new float[] { 20, 22, 18, 25, 15 }, box.probItemArray);
        }
    }
}
