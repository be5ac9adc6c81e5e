using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Fight
{
    // The boss AI moves between the slots and fires its skills at the hero.
    public class BossTests : FightTest
    {
        [Fact]
        public void Boss_MovesBetweenSlots_ItsSkillsHurtByTheirPercent()
        {
            FightAt(10);
            Do("EnemyView.OnMouseDown", "wait 1");
            Assert.Equal(1, View.CountCombo);
            Transform boss = Find<EnemyView>().transform;
            var slots = new HashSet<Vector3>();
            var hits = new List<float>();
            float health = View.Health;
            for (int i = 0; i < 600; i++)
            {
                Wait(0.02f);
                if (System.Array.IndexOf(View.lstPosEnemy, boss.position) >= 0)
                {
                    slots.Add(boss.position);
                }
                if (View.Health < health)
                {
                    hits.Add(health - View.Health);
                    health = View.Health;
                }
            }

            Assert.True(slots.Count >= 2);
            Assert.NotEmpty(hits);
            // Level 11's boss: skills of 3, 5 and 8 percent of its 270 mana, skill 3 from two points.
            foreach (float hit in hits)
            {
                Assert.Contains(System.Math.Round(hit / 2.7f), new double[] { 3, 5, 8, 16 });
            }
            Assert.Equal(0, View.CountCombo);
        }

        [Fact]
        public void Boss19Pet_FiresThreeTimesAtTheHero()
        {
            // A player new to the melee tutorial: it pauses the boss, not its pet.
            FightAt(40, ("tutorial_atkmelee", 0));
            EnemyView boss = Find<EnemyView>();
            PetAction pet = Find<PetAction>();
            Assert.Equal(19, boss.ID);
            Do("GameView.OnClickSkill 4", "wait 3", "GameView.OnClickSkill 4");
            Assert.True(View.isChangeMap);
            Wait(2f);
            // The pet keeps to its place beside the boss.
            Assert.Equal(boss.pos_Pet.position, pet.transform.position);

            float health = View.Health;
            Wait(8f);
            // Three shots of boss skill 3's share (9 percent) of the boss's 480 mana.
            Assert.Equal(health - 3 * 9 * 0.01f * 480f, View.Health, 1);
        }

        [Fact]
        public void ShieldedHero_TakesNoHit()
        {
            FightAt(10);
            View.playerView.isShield = true;
            BossHits hits = View.playerView.capsulecoll.gameObject.AddComponent<BossHits>();
            Wait(15f);
            Assert.NotEqual(0, hits.count);
            Assert.Equal(View.MaxHealth, View.Health);
        }

        [Fact]
        public void SpecialThree_StunsTheBossForTwoSeconds()
        {
            FightAt(10);
            EnemyView boss = Find<EnemyView>();
            Do("GameView.OnClickSkill 4", "wait 1.5");
            Assert.True(boss.isHitSpecial);
            Assert.True(WaitUntil(() => !boss.isHitSpecial, 5f));
            // Then it fights on.
            float health = View.Health;
            Assert.True(WaitUntil(() => View.Health < health, 15f));
        }

        [Fact]
        public void RegenHealth_HealsTheBossUpToItsFullHealth()
        {
            FightAt(10);
            // A boss animation that heals: skill 0's 50 on the boss's full 430.
            EnemyView boss = Find<EnemyView>();
            boss.skeleton.DefineAnimation("regen", 0.5f, ("to_regenhealth", 0f));
            boss.skeleton.state.SetAnimation(0, "regen", false);
            Wait(0.1f);
            Assert.Equal(boss.healthDefault, boss.heath);
        }

        // Counts the boss skills that reach the hero's collider.
        class BossHits : MonoBehaviour
        {
            public int count;

            void OnCollisionEnter2D(Collision2D coll)
            {
                if (coll.gameObject.GetComponent<BossSkill>() != null)
                {
                    count++;
                }
            }
        }
    }
}
