using System.Collections.Generic;

/// <summary>
/// One VIP level as FormVIP builds it from the "vip" resource.
/// </summary>
public class VIP
{
    public int VipCurrent;
    public int isClaim;
    public int isRevealed;
    public List<VipMission> lstMissions = new List<VipMission>();
    public List<VipBenefit> lstBenefits = new List<VipBenefit>();
    public List<VipReward> lstRewards = new List<VipReward>();
}
