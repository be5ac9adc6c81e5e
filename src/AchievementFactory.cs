using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes achievements with their saved flags and saves a reveal or a claim in PlayerPrefs.
/// </summary>
public class AchievementFactory
{
    const string keyReveal = "achie_reveal";
    const string keyClaim = "achie_claim";

    public Achievement Create(int index, string strInfor, int reward)
    {
        Achievement item = new Achievement();
        item.StrInfor = strInfor;
        item.Reward = reward;
        item.IsRevaled = PlayerPrefs.GetInt(keyReveal + index, 0);
        item.IsClaimed = PlayerPrefs.GetInt(keyClaim + index, 0);
        return item;
    }

    // The achievement is reached: it can be claimed now.
    public void SaveReveal(int index, List<Achievement> lst)
    {
        lst[index].IsRevaled = 1;
        PlayerPrefs.SetInt(keyReveal + index, 1);
    }

    public void SaveClaim(int index, List<Achievement> lst)
    {
        lst[index].IsClaimed = 1;
        PlayerPrefs.SetInt(keyClaim + index, 1);
    }
}
