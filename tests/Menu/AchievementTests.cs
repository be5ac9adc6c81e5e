/*
 * Reveals the first achievement, opens the achievement list and checks that claiming it pays 200
 * gold once, while a repeated claim or a claim on an unreached achievement pays nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Menu
{
    public class AchievementTests : MenuTest
    {
        // A reached achievement pays its gold once; one not reached pays nothing.
        [Fact]
        public void ReachedAchievementPaysOnce()
        {
            new AchievementFactory().SaveReveal(0, AchievementData.instance.lst);
            GoHome();
            Do("UIManager.OnClickAchievement", "wait 1");
            FormAchievement form = Ui.formAchievement;
            Transform row = form.lstItems.transform.GetChild(0);
            Assert.Equal(("Win your first match", "200"), (row.GetChild(0).GetComponent<Text>().text, row.GetChild(1).GetComponent<Text>().text));
            Assert.True(row.GetChild(2).GetComponent<Button>().interactable);
            Assert.False(form.lstItems.transform.GetChild(1).GetChild(2).GetComponent<Button>().interactable);
            // The first claim is repeated and the unreached one is tried; only one payment should
            // land, so 500 plus 200 gives 700.
            Do("FormAchievement.RewardAchievement 0", "FormAchievement.RewardAchievement 0", "FormAchievement.RewardAchievement 1");
            Assert.Equal(700, Config.Gold);
            Assert.Equal(1, PlayerPrefs.GetInt("achie_claim0"));
            // After the claim the row swaps its button (child 2) for child 3.
            Assert.True(row.GetChild(3).gameObject.activeSelf);
            Assert.False(row.GetChild(2).gameObject.activeSelf);
            Assert.Equal("Congratulations!\n You have received 200 coins", form.popupInfor.strInfor);
            Do("UIManager.ClosePopupArchivement");
            Assert.False(form.isOpened);
            Assert.True(Ui.formHome.isOpened);
            // With nothing left to claim, the home notice dot is hidden.
            Assert.False(Ui.formHome.notifi_archivement.activeSelf);
        }
    }
}
