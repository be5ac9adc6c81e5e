/*
 * Each time the screen opens, every achievement in AchievementData's list is copied into the row
 * with the same index. The claim button is clickable only once the achievement is reached, and it
 * is swapped for a claimed mark after claiming. RewardAchievement takes that same index: it adds
 * the reward to ConfigManager's gold, saves the claim through AchievementFactory, redraws the rows
 * and shows a popup. Closing the screen hides the home form's achievement notice.
 */
using System.Collections.Generic;
using Core.Model;
using Core.Util;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievements screen: row i under lstItems shows AchievementData.instance.lst[i]; a reached
/// achievement pays its gold once when claimed.
/// </summary>
public class FormAchievement : FormBase
{
    public GameObject lstItems;
    public PopupInfor popupInfor;

    public override void Open()
    {
        base.Open();
        RenderItemAll();
    }

    /// <summary>
    /// Row children: 0 description, 1 reward, 2 claim button, 3 claimed mark.
    /// </summary>
    void RenderItemAll()
    {
        List<Achievement> lst = AchievementData.instance.lst;
        // lstItems needs at least as many children as the list has entries.
        for (int i = 0; i < lst.Count; i++)
        {
            Transform row = lstItems.transform.GetChild(i);
            row.GetChild(0).GetComponent<Text>().text = lst[i].StrInfor;
            row.GetChild(1).GetComponent<Text>().text = Utils.ConvertToMoneyString(lst[i].Reward.ToString());
            row.GetChild(2).GetComponent<Button>().interactable = lst[i].IsRevaled == 1;
            row.GetChild(2).gameObject.SetActive(lst[i].IsClaimed == 0);
            row.GetChild(3).gameObject.SetActive(lst[i].IsClaimed == 1);
        }
    }

    public void RewardAchievement(int id)
    {
        Achievement item = AchievementData.instance.lst[id];
        // Only a reached, unclaimed achievement pays.
        if (item.IsRevaled == 0 || item.IsClaimed == 1)
        {
            // A second call after claiming returns here, so the gold is never paid twice.
            return;
        }
        Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[4]);
        ConfigManager.instance.Gold += item.Reward;
        new AchievementFactory().SaveClaim(id, AchievementData.instance.lst);
        RenderItemAll();
        popupInfor.isSuccess = true;
        popupInfor.strInfor = "Congratulations!\n You have received " + item.Reward + " coins";
        popupInfor.Open();
    }

    public override void Close()
    {
        base.Close();
        UIManager.instance.formHome.notifi_archivement.SetActive(false);
    }
}
