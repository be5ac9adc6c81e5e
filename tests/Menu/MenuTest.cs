using UnityEngine;

namespace Menu
{
    // The Menu tests' base: the scene's managers and the player's usual ways into the menu.
    public abstract class MenuTest : GameTest
    {
        protected static UIManager Ui => UIManager.instance;
        protected static ConfigManager Config => ConfigManager.instance;

        // The scene's form of that type, open or not.
        protected static FormBase Form(string type)
        {
            return (FormBase)Commands.Component(type);
        }

        // A returning player taps Play: home and the tab bar open.
        protected static void GoHome()
        {
            PlayerPrefs.SetInt("isFirst_LaunchGame", 1);
            Do("FormMenu.OnClickPlay", "wait 1");
        }

        // The first Play starts a fight; lost: level 4 (index 3) played from the map without a tap, its boss
        // wins in about 340 s and save-me runs out. The end screen's button (BackHome, BackShop, BackMap) comes back.
        protected static void BackFromMatch(string back, bool lost = false)
        {
            if (lost)
            {
                PlayerPrefs.SetInt("levelCurrent0", 3);
                PlayerPrefs.SetInt("levelPre0", 3);
                GoHome();
                Do("UIManager.OpenStorySingle 1", "wait 4", "PopupLevel.OnClickPlay", "wait 400");
            }
            else
            {
                Do("FormMenu.OnClickPlay", "wait 4");
            }
            Do("FormEndGame." + back, "wait 6");
        }
    }
}
