/*
 * A debug panel that writes values typed into its input fields straight into ConfigManager and
 * PlayerPrefs, then closes. OK applies each non-empty field in turn, and the other buttons wipe
 * saved data, add gems, jump to a fixed story level, or set UIManager's isHackBuyIAP flag.
 */
using UnityEngine;
using Core.Util;
using Core.Model;
using UnityEngine.UI;

public class FormCheat : FormBase
{
    public InputField ip_LevelGoku;
    public InputField ip_Coins;
    public InputField ip_transGoku;
    public InputField ip_OpenVegeta;
    public InputField ip_beans;
    public ConfigManager configManager;
    public override void Open()
    {
        base.Open();
    }
    public void OnClickClearData()
    {
        // Removes every PlayerPrefs key, including beans and the shop timers that FormCoins keeps
        // there.
        PlayerPrefs.DeleteAll();
    }
    public void BuyIAPFree()
    {
        // FormCoins' Buy methods check this flag and call PurchaseSuccsseCallBack right after
        // PurchaseItem.
        UIManager.instance.isHackBuyIAP = true;
    }
    public void AddGem()
    {
        configManager.Gem += 1000;
    }
    
    public void SetlevelStoryVegeta()
    {
        configManager.LevelCurrent = 30;
        configManager.LevelPre = 29;
    }
    public void OK()
    {
        // Fields left empty or set to "0" are skipped. The level entered is stored minus one: "5"
        // gives LevelCurrent 4 and LevelPre 3.
        if (ip_LevelGoku.text != string.Empty && ip_LevelGoku.text != "0")
        {
            configManager.LevelCurrent = Utils.GetInt(ip_LevelGoku.text) - 1;
            configManager.LevelPre = configManager.LevelCurrent - 1;
        }
        if (ip_Coins.text != string.Empty && ip_Coins.text != "0")
        {
            int _coins = Utils.GetInt(ip_Coins.text);

            // This only ever raises Gold and never lowers it. LvChar and beans below follow the
            // same rule.
            if (_coins > configManager.Gold)
            {
                configManager.Gold = _coins;
            }
        }
        if (ip_transGoku.text != string.Empty && ip_transGoku.text != "0")
        {
            int _transGoku = Utils.GetInt(ip_transGoku.text);
            if (_transGoku > configManager.LvChar)
            {
                configManager.LvChar = _transGoku;
            }
        }
        if (ip_beans.text != string.Empty && ip_beans.text != "0")
        {
            int beans = Utils.GetInt(ip_beans.text);
            int _beantemp = PlayerPrefs.GetInt("beans", 0);
            if (beans > _beantemp)
            {
                PlayerPrefs.SetInt("beans", beans);
            }
        }
        // Any non-empty text, even "0", unlocks.
        if (ip_OpenVegeta.text != string.Empty)
        {
            DataManager.SetUnlockTrans(2, 1);
            DataManager.SetLevelCharacter(2, 1);
        }

        Close();
    }
    public override void Close()
    {
        base.Close();
    }

}
