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

        // The first Play starts a fight; the end screen's button (BackHome, BackShop, BackMap) comes back.
        protected static void BackFromMatch(string back, bool lost = false)
        {
            Do("FormMenu.OnClickPlay", "wait 4");
            if (lost)
            {
                // As GameManager leaves a lost match: the level went from 3 down to 1.
                LoadSceneManager.current.isCheckShowRemove = 1;
                LoadSceneManager.current.idHeroCanShow = 1;
                PlayerPrefs.SetInt("levelCurrent0", 1);
                PlayerPrefs.SetInt("levelPre0", 3);
            }
            Do("FormEndGame." + back, "wait 6");
        }
    }
}
