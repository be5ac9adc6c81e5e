/// <summary>
/// An amount paid when a VIP level is claimed (slot 0 gems, 1 beans, 2 gold).
/// </summary>
public class VipReward
{
    public int valueGift;
}
