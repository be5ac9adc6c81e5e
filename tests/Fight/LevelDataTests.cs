using DragonWarrior2.LevelManager;
using LitJson;
using UnityEngine;
using Xunit;

namespace Fight
{
    // Job 33: LevelFactory reads levels from leveldata for the map.
    public class LevelDataTests : FightTest
    {
        [Fact]
        public void MapPopup_ShowsTheSavedLevelsBosses()
        {
            Launch(10);
            Do("UIManager.OpenStorySingle 1", "wait 4");

            // leveldata chapter 0 level 10: bosses 1 and 4.
            PopupLevel popup = UIManager.instance.formStoryPlay.popupLevel;
            Assert.True(popup.isOpened);
            Assert.Equal("LEVEL 11", popup.txt_Level.text);
            Assert.Same(popup.lstSprBoss[1], popup.lstImgBoss[0].overrideSprite);
            Assert.Same(popup.lstSprBoss[4], popup.lstImgBoss[1].overrideSprite);
            Assert.False(popup.lstImgBoss[2].gameObject.activeSelf);
        }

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
            Assert.Equal(0, PlayerPrefs.GetInt("chapterCurrent"));
            Assert.Equal(7, PlayerPrefs.GetInt("levelCurrent"));
        }
    }
}
