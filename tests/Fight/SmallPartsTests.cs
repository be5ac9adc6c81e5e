/*
 * Checks that ProbCalculate draws only from items with weight, reading the index it writes to the
 * console, and that the clear-stage fade brings the loading image in over about a second.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Fight
{
    // ProbCalculate and GameStateManager (AnimEvent: BeanTests; PetAction: BossTests).
    public class SmallPartsTests : FightTest
    {
        [Fact]
        public void ProbCalculate_DrawsTheOnlyWeightedItem()
        {
            ProbCalculate prob = new GameObject("Items").AddComponent<ProbCalculate>();
            // Only index 2 has any weight, so any draw must pick it.
            prob.probArray = new[] { 0f, 0f, 5f, 0f };
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            // Console output is captured so the drawn index can be read; the finally block
            // restores the real console even if the command throws.
            Console.SetOut(log);
            try
            {
                Do("ProbCalculate.SpawnItemByProb");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("2", log.ToString().Split(Environment.NewLine)[0]);
        }

        [Fact]
        public void ClearStage_FadesTheLoadingImageIn()
        {
            FirstFight();
            Do("GameStateManager.DoFadeInOnClearStage", "wait 0.4");
            Image image = Find<Gameplay.GameStateManager>().imageLoading;
            Assert.True(image.gameObject.activeSelf);
            // At 0.4 seconds the fade is part way, so alpha lies strictly between 0.1 and 0.9; a
            // second later it is fully opaque.
            Assert.InRange(image.color.a, 0.1f, 0.9f);
            Wait(1f);
            Assert.Equal(1f, image.color.a);
        }
    }
}
