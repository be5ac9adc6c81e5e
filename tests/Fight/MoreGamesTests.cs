using UnityEngine;
using Xunit;

namespace Fight
{
    // The end screen's cross-promotion icon changes game every 5 s until stopped; a tap opens its game.
    public class MoreGamesTests : FightTest
    {
        [Fact]
        public void EndScreenIcon_TapOpensItsGame_StopKeepsIt()
        {
            FirstFight();
            TapBossToTheEnd();
            Assert.True(WaitUntil(() => Manager.formEndGame.isOpened));
            Do("FormEndGame.OnclickMoregame", "CC_Interface.StopRandomIcon");
            string shown = Application.OpenedUrls[Application.OpenedUrls.Count - 1];
            Assert.Contains(shown, CC_Interface.Current.linkApp);

            Wait(30f);
            Do("FormEndGame.OnclickMoregame");
            Assert.Equal(shown, Application.OpenedUrls[Application.OpenedUrls.Count - 1]);
        }
    }
}
