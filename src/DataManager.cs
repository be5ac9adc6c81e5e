/*
 * Static wrappers over PlayerPrefs. They store the chosen hero under a key the caller gives, plus
 * a level and an unlock flag per character under a prefix joined to the id. Sound and music are
 * stored as 1 or 0. Every read supplies its own default, so nothing has to be saved first.
 */
using UnityEngine;

namespace Core.Model
{
    /// <summary>
    /// Hero and sound settings saved in PlayerPrefs.
    /// </summary>
    public static class DataManager
    {
        public static void SetIndexHero(string key, int id)
        {
            PlayerPrefs.SetInt(key, id);
        }

        // Hero 1 until another is chosen.
        public static int GetIndexHero(string key)
        {
            return PlayerPrefs.GetInt(key, 1);
        }

        // GameView tests this key with CheckHasKeyObject.
        public static void SetLevelCharacter(int id, int level)
        {
            // The key is the prefix plus the id, so id 3 writes characterlevel3.
            PlayerPrefs.SetInt("characterlevel" + id, level);
        }

        public static int GetLevelCharacter(int id)
        {
            // Reads 0 both when level 0 was saved and when nothing was saved; CheckHasKeyObject
            // tells the two apart.
            return PlayerPrefs.GetInt("characterlevel" + id, 0);
        }

        // 1 unlocked, 0 locked.
        public static void SetUnlockTrans(int id, int value)
        {
            PlayerPrefs.SetInt("unlocktransform" + id, value);
        }

        public static int GetUnlockTransform(int id)
        {
            return PlayerPrefs.GetInt("unlocktransform" + id, 0);
        }

        public static bool CheckHasKeyObject(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        // Sound and music are on by default.
        public static void SaveSound(bool isOn)
        {
            PlayerPrefs.SetInt("sound", isOn ? 1 : 0);
        }

        public static bool IsSound()
        {
            // Any stored value other than 1 reads as off.
            return PlayerPrefs.GetInt("sound", 1) == 1;
        }

        public static void SaveMusic(bool isOn)
        {
            PlayerPrefs.SetInt("music", isOn ? 1 : 0);
        }

        public static bool GetMusic()
        {
            return PlayerPrefs.GetInt("music", 1) == 1;
        }
    }
}
