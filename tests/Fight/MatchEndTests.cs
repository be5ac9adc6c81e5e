/*
 * Plays whole matches through commands and checks what a win changes: level and win count, gold
 * and gems, achievements, the next wave's boss, the hero 2 unlock and the transform sale offer.
 * For a new player with a prefs file, it also checks that a second Game.Start reads everything
 * back. FightAt's number is a 0-based level index, so 10 is level 11.
 */
using System.IO;
using Core.Model;
using UnityEngine;
using Xunit;

namespace Fight
{
    // Waves and the end of a match.
    public class MatchEndTests : FightTest
    {
        [Fact]
        public void FirstWin_TitleGoldNextLevelGemsAchievement()
        {
            // A new player whose progress is kept in a file.
            PrefsFile = Path.GetTempFileName();
            Game.Start(PrefsFile);
            // Gives UIManager the second it waits after Start to open its first form.
            Wait(2f);
            FirstFight();
            Do("GameView.OnClickSkill 3", "wait 1");
            TapBossToTheEnd();
            Assert.True(Manager.isWin);
            Assert.True(WaitUntil(() => Manager.formTitle.isOpened));
            Assert.True(Manager.formTitle.m_TitleWin.gameObject.activeSelf);

            Assert.True(WaitUntil(() => Manager.formEndGame.isOpened));
            Assert.Equal(1, Config.LevelCurrent);
            Assert.Equal(1, Config.CountMatchWin);
            // The first win pays 1000 + 1000 gold and opens the heroes tutorial.
            Assert.Equal(500 + 2000, Config.Gold);
            Assert.Equal(1, Manager.formTuts.idTut);
            Assert.True(Manager.formTuts.isOpened);
            // First clear of level 1: its 2 gems.
            Assert.Equal(10 + 2, Config.Gem);
            // The second bonus label shows those 2 gems.
            Assert.Equal("2", Manager.lstBonus[1].GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal(1, AchievementData.instance.lst[0].IsRevaled);

            // The next launch reads the results back.
            Game.Start(PrefsFile);
            Wait(2f);
            // The same values after a restart show that all four were written to the file.
            Assert.Equal((1, 1, 500 + 2000, 10 + 2), (Config.LevelCurrent, Config.CountMatchWin, Config.Gold, Config.Gem));
        }

        [Fact]
        public void NextWaveOnlyWhenItsBossesFall_ItsBossWalksIn_LastWaveWins()
        {
            // Level 11: boss 1 in wave 1, boss 4 in wave 2 (slot 1), 430 health each.
            FightAt(10);
            EnemyView second = View.obj_LstEnemy.transform.GetChild(1).GetComponent<EnemyView>();
            Do("GameView.OnClickSkill 4", "wait 3");
            Assert.Equal(1, View.WaveCurrent);
            Assert.False(second.enabled);

            // At most 40 taps, half a second apart. The loop stops as soon as wave 2 begins, so
            // the next check fails only if wave 1 outlasts all the taps.
            for (int i = 0; i < 40 && View.WaveCurrent == 1; i++)
            {
                Do("EnemyView.OnMouseDown", "wait 0.5");
            }
            Assert.Equal(2, View.WaveCurrent);
            Assert.True(second.enabled);
            Assert.Equal(430f, View.HealthEnemy);
            // 4 s lets the second boss walk to slot 1; the position check is exact because
            // Assert.Equal uses Vector3.Equals.
            Wait(4f);
            Assert.Equal(View.lstPosEnemy[1], second.transform.position);
            Assert.True(second.GetComponent<CapsuleCollider2D>().enabled);

            TapBossToTheEnd();
            Wait(3f);
            Assert.True(Manager.isWin);
            // Winning level index 10 leaves LevelCurrent at 11.
            Assert.Equal(11, Config.LevelCurrent);
        }

        [Fact]
        public void WinReachingLevel8_UnlocksHero2()
        {
            // Level index 6 is level 7, and winning it moves LevelCurrent to 7, the index of level
            // 8.
            FightAt(6);
            Do("GameView.OnClickSkill 4", "wait 3");
            TapBossToTheEnd();
            Wait(3f);
            Assert.Equal(7, Config.LevelCurrent);
            Assert.Equal(1, DataManager.GetUnlockTransform(2));
            Assert.True(Manager.formUnlockVegeta.isOpened);

            Do("FormUnlockVegeta.Ok", "wait 1");
            Assert.False(Manager.formUnlockVegeta.isOpened);
        }

        [Fact]
        public void WinWithGoldInSaleRange_OffersTheNextTransform()
        {
            // Transform level 2; level 3 costs 3500, offered when gold is 1050-1750.
            FightAt(1, ("isFirstLoad", 1), ("idChar", 1), ("characterlevel1", 2), ("tutorial_buyheroes", 1), ("key_gold", 1000));
            Do("GameView.OnClickSkill 4", "wait 3");
            TapBossToTheEnd();
            Wait(3f);
            // 1050 to 1750 is 30% to 50% of the 3500 price; the 1000 saved gold plus this win must
            // land inside that range.
            Assert.InRange(Config.Gold, 1050, 1750);
            Assert.True(Manager.formBuyHeroes.isOpened);
            Assert.Equal(3, Manager.formBuyHeroes.idTransHero);
            // The offer is saved as 1 under a key ending in the transform's number.
            Assert.Equal(1, PlayerPrefs.GetInt("sale_trans_goku_id_3"));

            // Bought, the end screen's SALE button goes.
            Config.Gold = 3000;
            Do("FormBuySales.BuyHero");
            Assert.False(Manager.btn_SaleHeroes.gameObject.activeSelf);
        }
    }
}
