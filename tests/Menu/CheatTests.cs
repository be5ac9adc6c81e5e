/*
 * Fills the cheat form's inputs, applies them and adds gems, then checks the saved level, gold,
 * transform, beans and hero 2 unlock, the story-level shortcut and clearing all saved data.
 */
using UnityEngine;
using Xunit;

namespace Menu
{
    public class CheatTests : MenuTest
    {
        // The cheat form sets level, gold, transform, beans and hero 2, adds gems, sets the
        // story level and clears the data.
        [Fact]
        public void CheatFormSetsProgress()
        {
            Do("FormCheat.Open", "set FormCheat.ip_LevelGoku 5", "set FormCheat.ip_Coins 9999", "set FormCheat.ip_transGoku 4",
                "set FormCheat.ip_beans 7", "set FormCheat.ip_OpenVegeta 1", "FormCheat.OK", "FormCheat.AddGem");
            Assert.Equal((4, 3), (Config.LevelCurrent, Config.LevelPre));
            // AddGem adds 1000 to the starting 10 gems, giving 1010.
            Assert.Equal((9999, 4, 1010), (Config.Gold, Config.LvChar, Config.Gem));
            Assert.Equal(7, PlayerPrefs.GetInt("beans"));
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("unlocktransform2"), PlayerPrefs.GetInt("characterlevel2")));
            Assert.False(Ui.formCheat.isOpened);
            Do("FormCheat.SetlevelStoryVegeta");
            Assert.Equal((30, 29), (Config.LevelCurrent, Config.LevelPre));
            Do("FormCheat.OnClickClearData");
            // Clearing removes saved keys, so even gold is gone.
            Assert.False(PlayerPrefs.HasKey("key_gold"));
        }
    }
}
