using UnityEngine;
using Xunit;

namespace Fight
{
    // A match's results are saved and read back at the next launch.
    public class ProgressTests : FightTest
    {
        [Fact]
        public void WonLevel_GoldAndGems_KeptForTheNextLaunch()
        {
            FightAt(3);
            Do("GameView.OnClickSkill 4", "wait 3");
            TapBossToTheEnd();
            Assert.True(WaitUntil(() => Manager.formEndGame.isOpened));
            int gold = Config.Gold, gems = Config.Gem;
            Assert.Equal(4, Config.LevelCurrent);

            Game.Start(PrefsFile);
            Wait(2f);
            Assert.Equal(4, Config.LevelCurrent);
            Assert.Equal(3, Config.LevelPre);
            Assert.Equal(gold, Config.Gold);
            Assert.Equal(gems, Config.Gem);
            Assert.Equal(1, Config.CountMatchWin);
        }
    }
}
