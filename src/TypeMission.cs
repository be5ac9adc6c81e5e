using LitJson;
using UnityEngine;

/// <summary>
/// Reads vip[vip].mission[index] {title, counter, value} from the "vip" resource; counter names
/// the MissionVIP counter that must reach value.
/// </summary>
public class TypeMission : MonoBehaviour
{
    public VipMission CreateMission(int vip, int index, TextAsset file)
    {
        JsonData data = JsonMapper.ToObject(file.ToString())["vip"][vip]["mission"][index];
        VipMission mission = new VipMission();
        mission.titleMission = (string)data["title"];
        mission.isSuccess = Counter((string)data["counter"]) >= (int)data["value"] ? 1 : 0;
        return mission;
    }

    private int Counter(string name)
    {
        MissionVIP missionVIP = MissionVIP.instance;
        switch (name)
        {
            case "TimeWatchVideo": return missionVIP.TimeWatchVideo;
            case "CoinEarn": return missionVIP.CoinEarn;
            case "SpentDollar": return missionVIP.SpentDollar;
            case "OpenSSJGoku": return missionVIP.OpenSSJGoku;
            // "MatchWin"
            default: return missionVIP.MatchWin;
        }
    }
}
