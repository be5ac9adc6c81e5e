/*
 * Drives a fight through scripted taps and waits, then checks boss health, mana, the combo count
 * and the floating damage number against values worked out from the hero's 300 max mana and the
 * first boss's 250 health. Each test opens a fight with FirstFight or FightAt before any command,
 * because View and Manager are read from that running match.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Fight
{
    // Skill buttons and melee; damage is the skill's datagame percent of the hero's max mana (300).
    public class PlayerSkillTests : FightTest
    {
        [Fact]
        public void SingleSkill_CostsManaHitsTheBossShowsDamageAndCombo()
        {
            FirstFight();
            Do("GameView.OnClickSkill 1");
            Assert.True(WaitUntil(() => View.HealthEnemy < 250f));

            // datagame: 40 mana, 15 percent.
            int hit = 15 * 300 / 100;
            Assert.Equal(250f - hit, View.HealthEnemy);
            // The skill costs 40, leaving 260; the 5 above that lets mana regenerate during the
            // wait for the hit.
            Assert.InRange(View.Mana, 260f, 265f);
            Assert.Equal(1, View.CountCombo);
            Assert.Equal("1", Manager.formInfor.txt_countHitCombo.text);
            // The number shown is the damage times 180-199.
            Text number = Find<EnemyView>().txtrenderUGUI.GetComponentInChildren<Text>();
            // With a 45 hit, the shown number must lie between 8100 and 8955.
            Assert.InRange(int.Parse(number.text), hit * 180, hit * 199);
        }

        [Fact]
        public void TappingTheBoss_MeleeCostsNothing()
        {
            FirstFight();
            Do("EnemyView.OnMouseDown");
            Assert.True(WaitUntil(() => View.HealthEnemy < 250f));

            // Melee deals 5 percent of 300, which is 15, so the boss drops to 235; the third
            // argument compares to three decimals.
            Assert.Equal(250f - 300f * (5 * 0.01f), View.HealthEnemy, 3);
            Assert.Equal(300f, View.Mana);
            // Rounded up to the next tenth of the boss's 250.
            Do("GameManager.SetPercentBoss");
            // 235 rounds up to 250, the next multiple of 25.
            Assert.Equal(250f, View.HealthEnemy);
        }

        [Fact]
        public void Special_HitsItsPercent_TransformAddsTenPercent()
        {
            // FightAt(5) gives a boss with 320 health; skill 2 takes 120 of it.
            FightAt(5);
            Do("GameView.OnClickSkill 2", "wait 1.5");
            Assert.Equal(320f - 120f, View.HealthEnemy, 2);

            Do("GameView.OnClickSkill 6", "wait 1.5");
            Assert.True(View.playerView.isTransform);
            Assert.False(Manager.btnManager.btn_Transform.isActived);
            Do("GameView.OnClickSkill 2", "wait 1.5");
            // Transformed, the same skill hits 10 percent harder: 120 times 1.1 is 132, so 200
            // drops to 68.
            Assert.Equal(200f - 132f, View.HealthEnemy, 2);
            // The three casts spend 240 in all; the upper bound allows up to six seconds of
            // regeneration at 4.5 a second.
            Assert.InRange(View.Mana, 300f - 240f, 300f - 240f + 6 * 4.5f);
        }

        [Fact]
        public void ManaComesBack_OnePointFivePercentASecond()
        {
            FirstFight();
            Do("GameView.OnClickSkill 3", "wait 1.5");
            float spent = View.Mana;
            Wait(10f);
            // 1.5 percent of 300 is 4.5 a second, so ten seconds give at most 45; the lower bound
            // of nine seconds leaves room for timing slack.
            Assert.InRange(View.Mana - spent, 9 * 4.5f, 10 * 4.5f);
        }

        [Fact]
        public void NotEnoughMana_ShowsThePromptAndFiresNothing()
        {
            FightAt(5);
            // The big hit slows time down for a while.
            Do("GameView.OnClickSkill 4", "wait 3");
            // Snapshotted only after the slowdown has ended, so the second tap is measured from a
            // settled state.
            float mana = View.Mana, boss = View.HealthEnemy;
            Do("GameView.OnClickSkill 4", "wait 1.5");

            Assert.True(Manager.formInfor.ObjNotMana.activeSelf);
            Assert.Equal(boss, View.HealthEnemy);
            // Mana may only have regenerated, about two seconds' worth, because the refused skill
            // spent nothing.
            Assert.InRange(View.Mana, mana, mana + 2 * 4.5f);
        }
    }
}
