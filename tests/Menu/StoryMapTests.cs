/*
 * Tests the story map opened from home: which level buttons are opened, where the hero marker
 * lands, the level popup and its bosses, the exit buttons, the locked-hero popup and the offer
 * made after a lost match. State is seeded through PlayerPrefs or a simulated return from a match
 * before the map opens. The tests then wait several seconds so the map settles before they read
 * sprites, positions and popups.
 */
using UnityEngine;
using Xunit;

namespace Menu
{
    public class StoryMapTests : MenuTest
    {
        // Levels open up to the best one, the marker jumps from the last level to the
        // current one, then the level popup shows its bosses.
        [Fact]
        public void MapOpensLevelsJumpsTheMarkerAndShowsTheLevel()
        {
            // Hero 1's progress: current level 10, previous 9.
            PlayerPrefs.SetInt("levelCurrent0", 10);
            PlayerPrefs.SetInt("levelPre0", 9);
            // Without this flag, opening hero 2 shows the not-unlocked popup instead (see
            // LockedHero2ShowsTheNotUnlockedPopup).
            PlayerPrefs.SetInt("unlocktransform2", 1);
            GoHome();
            Do("UIManager.OpenStorySingle 1", "wait 4");
            FormStoryPlay story = Ui.formStoryPlay;
            Assert.True(story.isOpened);
            Assert.False(Ui.formHome.isOpened);
            // lstSpr[1] marks an opened level: index 10, the current one, has it and index 11 does
            // not.
            Assert.Same(story.lstSpr[1], story.lstBtnLevel[10].imgBtn.overrideSprite);
            Assert.NotSame(story.lstSpr[1], story.lstBtnLevel[11].imgBtn.overrideSprite);
            Vector2 level = story.lstBtnLevel[10].GetComponent<RectTransform>().anchoredPosition;
            // The marker sits 40 units above the current level's button: a button at (x, y) puts
            // lstCats[0] at (x, y + 40).
            Assert.Equal(new Vector2(level.x, level.y + 40), story.lstCats[0].GetComponent<RectTransform>().anchoredPosition);
            PopupLevel popup = story.popupLevel;
            Assert.True(popup.isOpened);
            // The popup numbers levels from one, so index 10 reads "LEVEL 11".
            Assert.Equal("LEVEL 11", popup.txt_Level.text);
            // leveldata chapter 0 level 10: bosses 1 and 4.
            Assert.Same(popup.lstSprBoss[1], popup.lstImgBoss[0].overrideSprite);
            Assert.Same(popup.lstSprBoss[4], popup.lstImgBoss[1].overrideSprite);
            // With only two bosses, the third boss image is hidden.
            Assert.False(popup.lstImgBoss[2].gameObject.activeSelf);
            // Hero 2's map shows his marker and mark only.
            Do("FormStoryPlay.BackHome", "UIManager.OpenStorySingle 2", "wait 4");
            // lstCats and lstEffected are indexed by hero minus one, so hero 2 uses slot 1.
            Assert.True(story.lstCats[1].activeInHierarchy && story.lstEffected[1].activeInHierarchy);
            Assert.False(story.lstCats[0].activeInHierarchy || story.lstEffected[0].activeInHierarchy);
        }

        [Theory]
        [InlineData("FormStoryPlay.BackHome", "FormHome")]
        [InlineData("FormStoryPlay.BackHeroes", "FormShopHeroes")]
        [InlineData("FormStoryPlay.BackShop", "FormCoins")]
        public void MapButtonsLeaveForTheirForm(string tap, string opens)
        {
            GoHome();
            Do("UIManager.OpenStorySingle 1", "wait 4", tap);
            Assert.False(Ui.formStoryPlay.isOpened);
            Assert.True(Form(opens).isOpened);
        }

        [Fact]
        public void LockedHero2ShowsTheNotUnlockedPopup()
        {
            GoHome();
            Do("UIManager.OpenStorySingle 2");
            Assert.True(Ui.formHome.popup_NotUnlock.activeSelf);
            Assert.False(Ui.formStoryPlay.isOpened);
            // The selected hero stays 1, and the popup hides itself within a second.
            Assert.Equal(1, Config.IndexHero);
            Wait(1);
            Assert.False(Ui.formHome.popup_NotUnlock.activeSelf);
        }

        // After a lost match the map offers the lost levels back for a video (reward 3).
        [Fact]
        public void VideoAfterALostMatchPutsTheLevelBack()
        {
            // The true argument makes the return a lost match, which opens the removal popup on
            // the map.
            BackFromMatch("BackMap", true);
            Assert.True(Ui.popupRemoveDown.isOpened);
            Do("PopupRemoveDown.WatchVideo", "wait 1");
            // The video sets current 3 and previous 2, where declining leaves current 1 and
            // previous 3.
            Assert.Equal((3, 2), (Config.LevelCurrent, Config.LevelPre));
            Assert.Equal(1, MissionVIP.instance.TimeWatchVideo);
            Assert.False(Ui.popupRemoveDown.isOpened);
            // The offer flag is cleared after the video, the same as after declining.
            Assert.Equal(0, LoadSceneManager.current.isCheckShowRemove);
            Wait(4);
            Assert.True(Ui.formStoryPlay.popupLevel.isOpened);
        }

        [Fact]
        public void DecliningKeepsTheLowerLevelAndShowsTheMap()
        {
            BackFromMatch("BackMap", true);
            Do("PopupRemoveDown.OnClickNo", "wait 4");
            // Declining keeps current level 1, while the previous level stays 3.
            Assert.Equal((1, 3), (Config.LevelCurrent, Config.LevelPre));
            Assert.False(Ui.popupRemoveDown.isOpened);
            Assert.Equal(0, LoadSceneManager.current.isCheckShowRemove);
            Assert.True(Ui.formStoryPlay.popupLevel.isOpened);
        }
    }
}
