using System.Collections.Generic;

/// <summary>
/// Marks a daily task revealed or claimed (the task saves its flags).
/// </summary>
public class DailyrewardFactory
{
    public void SaveReveal(int index, List<DailyReward> lst)
    {
        lst[index].IsReveal = 1;
    }

    public void SaveClaim(int index, List<DailyReward> lst)
    {
        lst[index].IsClaim = 1;
    }
}
