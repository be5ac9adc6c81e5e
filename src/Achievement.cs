/// <summary>
/// One achievement: its text, the gold it pays and its flags (1 reached / claimed, else 0).
/// </summary>
public class Achievement
{
    public string StrInfor;
    public int Reward;
    public int IsRevaled;
    public int IsClaimed;
}
