using LitJson;
using UnityEngine;

/// <summary>
/// Reads vip[vip].reward[index] {value} from the "vip" resource.
/// </summary>
public class TypeReward : MonoBehaviour
{
    public VipReward CreateReward(int vip, int index, TextAsset file)
    {
        VipReward reward = new VipReward();
        reward.valueGift = (int)JsonMapper.ToObject(file.ToString())["vip"][vip]["reward"][index]["value"];
        return reward;
    }
}
