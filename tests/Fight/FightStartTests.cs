/*
 * Plays from the menu. At 4 s the title form is open and the fight has not started. By 6 s the
 * title is gone and the fight runs with datagame's hero and leveldata's first level.
 */
using UnityEngine;
using Xunit;

namespace Fight
{
    // GameManager.Start builds the fight from datagame and leveldata.
    public class FightStartTests : FightTest
    {
        [Fact]
        public void FirstPlay_TitleThenLevelOneAgainstItsBoss()
        {
            Do("FormMenu.OnClickPlay", "wait 4");
            Assert.True(Manager.formTitle.isOpened);
            Assert.False(Manager.isStartGaming);

            Wait(2f);
            Assert.False(Manager.formTitle.isOpened);
            Assert.True(Manager.isStartGaming);
            // datagame's KidGoku; leveldata chapter 0 level 0: one wave, boss 1 with 250 health.
            Assert.Equal("KidGoku", View.character.name);
            Assert.Equal(1000f, View.Health);
            Assert.Equal(300f, View.Mana);
            // Precision 1 rounds to one decimal place, so both bars must read full.
            Assert.Equal(1f, Manager.formInfor.img_HealthPL.fillAmount, 1);
            Assert.Equal(1f, Manager.formInfor.img_ManaPL.fillAmount, 1);
            Assert.Equal(250f, View.HealthEnemy);
            Assert.Equal(1, View.MaxWave);
            Assert.Equal("1", Manager.formInfor.countBoss.text);
            EnemyView boss = Find<EnemyView>();
            Assert.Equal(1, boss.ID);
            // Assert.Equal compares with Vector3.Equals, so the boss must sit exactly on the first
            // slot, without the == tolerance.
            Assert.Equal(View.lstPosEnemy[0], boss.transform.position);
        }
    }
}
