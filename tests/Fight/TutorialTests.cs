/*
 * Skill 3 drains enough mana that skill 4 cannot be paid, and that shortage opens the tutorials of
 * the first match: the melee tutorial the first time and the transform tutorial the second time.
 * Each sets a PlayerPrefs flag once shown.
 */
using UnityEngine;
using Xunit;

namespace Fight
{
    // The first match's tutorials, opened by a skill the hero has no mana for.
    public class TutorialTests : FightTest
    {
        [Fact]
        public void FirstShortage_MeleeTutorialPausesTheFight_SkipResumesIt()
        {
            FirstFight();
            // Skill 3 uses up the mana, so skill 4 is refused for lack of it and opens the
            // tutorial.
            Do("GameView.OnClickSkill 3", "wait 1.5", "GameView.OnClickSkill 4");
            Assert.True(Manager.formTutorials.isOpened);
            Assert.Equal("TAP To Perform Melee Attack", Manager.formTutorials.txt_infor.text);
            Assert.True(View.isChangeMap);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial_atkmelee"));

            // Skip shows after 2 s; mana waits meanwhile.
            float mana = View.Mana;
            Do("FormTutorial.ClosePanel");
            // Closing before the skip button appears leaves the tutorial open.
            Assert.True(Manager.formTutorials.isOpened);
            Assert.True(WaitUntil(() => Manager.formTutorials.btnSkip.gameObject.activeSelf));
            // Mana has not regenerated because the fight stays paused while the tutorial is up.
            Assert.Equal(mana, View.Mana);
            Do("FormTutorial.ClosePanel");
            Assert.False(Manager.formTutorials.isOpened);
            Assert.False(View.isChangeMap);
            Assert.True(View.playerView.capsulecoll.enabled);
        }

        [Fact]
        public void SecondShortage_OpensTheTransformTutorial()
        {
            FirstFight();
            // The four-second wait passes the two-second skip delay, so the close really closes
            // the melee tutorial.
            Do("GameView.OnClickSkill 3", "wait 1.5", "GameView.OnClickSkill 4", "wait 4", "FormTutorial.ClosePanel");
            Do("GameView.OnClickSkill 4");

            Assert.True(Manager.formTuts.isOpened);
            // The second shortage opens formTuts on its first tutorial, with the transform button
            // shown.
            Assert.Equal(0, Manager.formTuts.idTut);
            Assert.True(Manager.formTuts.btnTransform.gameObject.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial_trans"));
        }
    }
}
