using System;
using System.IO;
using UnityEngine;

namespace Fight
{
    // A match reached as a player reaches it: the first Play ever, or the map's Play with progress saved earlier.
    public abstract class FightTest : GameTest
    {
        protected string PrefsFile;

        protected static GameView View => GameView.instance;
        protected static GameManager Manager => GameManager.instance;
        protected static ConfigManager Config => ConfigManager.instance;

        // The first Play ever: level 1 with its tutorials; the fight runs 3.5 s after the load.
        protected static void FirstFight()
        {
            Do("FormMenu.OnClickPlay", "wait 6");
        }

        // Launches the game with this progress saved (level zero-based, tutorials seen).
        protected void Launch(int level, params (string key, object value)[] saved)
        {
            PrefsFile = Path.GetTempFileName();
            PlayerPrefs.FilePath = PrefsFile;
            PlayerPrefs.SetInt("levelCurrent0", level);
            PlayerPrefs.SetInt("levelPre0", level);
            PlayerPrefs.SetInt("tutorial_atkmelee", 1);
            PlayerPrefs.SetInt("tutorial_trans", 1);
            foreach ((string key, object value) in saved)
            {
                if (value is string text)
                {
                    PlayerPrefs.SetString(key, text);
                }
                else
                {
                    PlayerPrefs.SetInt(key, (int)value);
                }
            }
            Game.Start(PrefsFile);
            Wait(2f);
        }

        // ... then plays the saved level from the map's level popup.
        protected void FightAt(int level, params (string key, object value)[] saved)
        {
            Launch(level, saved);
            Do("UIManager.OpenLoadingScene", "wait 6");
        }

        protected static bool WaitUntil(Func<bool> done, float seconds = 10f)
        {
            for (float t = 0f; t < seconds && !done(); t += 0.02f)
            {
                Wait(0.02f);
            }
            return done();
        }

        // Melee taps on the boss until the match ends.
        protected static void TapBossToTheEnd()
        {
            for (int i = 0; i < 80 && !Manager.isEndGame; i++)
            {
                Do("EnemyView.OnMouseDown", "wait 0.5");
            }
        }

        // The hero down to his last point takes the boss's next hit.
        protected static void LoseHero()
        {
            View.Health = 1f;
            WaitUntil(() => Manager.isEndGame, 15f);
        }

        public override void Dispose()
        {
            PlayerPrefs.FilePath = null;
            if (PrefsFile != null)
            {
                File.Delete(PrefsFile);
            }
            base.Dispose();
        }
    }
}
