using LitJson;
using UnityEngine;

/// <summary>
/// Reads vip[vip].benefit[index] {title} from the "vip" resource.
/// </summary>
public class TypeBenefit : MonoBehaviour
{
    public VipBenefit CreateBenefit(int vip, int index, TextAsset file)
    {
        VipBenefit benefit = new VipBenefit();
        benefit.titleBenifit = (string)JsonMapper.ToObject(file.ToString())["vip"][vip]["benefit"][index]["title"];
        return benefit;
    }
}
