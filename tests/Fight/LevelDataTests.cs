/*
 * Reads leveldata for hero 2, which sits in chapter 1 with no level opened. It then checks that a
 * saved chapterlvopened1 takes over, and that selecting chapter 1 level 7 saves the pair.
 */
using DragonWarrior2.LevelManager;
using LitJson;
using UnityEngine;
using Xunit;

namespace Fight
{
    // LevelFactory reads levels from leveldata for the map.
    public class LevelDataTests : FightTest
    {
        [Fact]
        public void OpenedLevel_SavedWinsOverOpenAll_SelectionIsSaved()
        {
            JsonData data = JsonMapper.ToObject(Resources.Load("leveldata").ToString());
            LevelFactory factory = new LevelFactory();
            Level hero2 = factory.LoadLevelData(data, 2);
            Assert.Equal(1, hero2.Chapter);
            Assert.Equal(0, hero2.LevelOpened);

            PlayerPrefs.SetInt("chapterlvopened1", 5);
            Assert.Equal(5, factory.LoadLevelData(data, 2).LevelOpened);

            factory.SaveLevelSelected(1, 7);
            // Chapter 1 is saved as 0, one lower than the value passed.
            Assert.Equal(0, PlayerPrefs.GetInt("chapterCurrent"));
            Assert.Equal(7, PlayerPrefs.GetInt("levelCurrent"));
        }
    }
}
