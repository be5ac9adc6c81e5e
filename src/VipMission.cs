/// <summary>
/// A VIP mission: its text and 1 once its MissionVIP counter has reached the mission's value.
/// </summary>
public class VipMission
{
    public string titleMission;
    public int isSuccess;
}
