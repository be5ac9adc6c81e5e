/// <summary>
/// A line of text telling what a VIP level gives.
/// </summary>
public class VipBenefit
{
    public string titleBenifit;
}
