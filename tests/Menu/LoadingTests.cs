using System.Linq;
using Xunit;

namespace Menu
{
    public class LoadingTests : MenuTest
    {
        // The level popup's Play shows the loading screen with a tip, then loads the fight.
        [Fact]
        public void LoadingShowsTipsAndLoadsTheFight()
        {
            GoHome();
            Do("UIManager.OpenStorySingle 1", "wait 4", "PopupLevel.OnClickPlay");
            FormLoading loading = Ui.formLoading;
            Assert.True(loading.isOpened);
            Assert.False(Ui.formStoryPlay.isOpened);
            Assert.Contains(loading.txt_Tips.text, loading.lstString.Select(t => "Tips: " + t));
            Do("wait 2");
            Assert.EndsWith("%", loading.txtpercent.text);
            Wait(2);
            Assert.True(GameManager.instance != null);
        }
    }
}
