using UnityEngine;

/// <summary>
/// One daily task. Type: 0 matches played, 1 matches won, 2 free wheel spins, 3 video wheel
/// spins; done at ValueMax. GiftReward pays gold from 50 up, else gems (FormDailyReward). The
/// reveal and claim flags are saved as they are set.
/// </summary>
public class DailyReward
{
    public string StrInfor;
    public int Type;
    public int ValueMax;
    public int GiftReward;
    private int index;
    private int isReveal;
    private int isClaim;

    public DailyReward(int index, string strInfor, int type, int valueMax, int giftReward)
    {
        this.index = index;
        StrInfor = strInfor;
        Type = type;
        ValueMax = valueMax;
        GiftReward = giftReward;
        isReveal = PlayerPrefs.GetInt("daily_reveal" + index, 0);
        isClaim = PlayerPrefs.GetInt("daily_claim" + index, 0);
    }

    public int IsReveal
    {
        get => isReveal;
        set
        {
            isReveal = value;
            PlayerPrefs.SetInt("daily_reveal" + index, isReveal);
        }
    }

    public int IsClaim
    {
        get => isClaim;
        set
        {
            isClaim = value;
            PlayerPrefs.SetInt("daily_claim" + index, isClaim);
        }
    }
}
