using UnityEngine;

/// <summary>
/// The sale offer's countdown: ResetTime starts it again and saves its end time
/// (DateTime.ToBinary under "time_sale").
/// </summary>
public class TimerManager : MonoBehaviour
{
    public static TimerManager current;
    public float timeSale = 86400;

    void Awake()
    {
        current = this;
    }

    public void ResetTime()
    {
        PlayerPrefs.SetString("time_sale", UnbiasedTime.Instance.Now().AddSeconds(timeSale).ToBinary().ToString());
    }
}
