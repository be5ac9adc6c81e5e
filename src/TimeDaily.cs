using UnityEngine;

/// <summary>
/// Starts the daily tasks again when the day has changed since the last saved day.
/// </summary>
public class TimeDaily : MonoBehaviour
{
    // The task list CC_Interface marks the video-spin tasks in.
    public DailyrewardData dailyData;

    private void Start()
    {
        // The kept-across-scenes task list.
        dailyData = DailyrewardData.instance;
        string today = UnbiasedTime.Instance.Now().ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("timedaily", string.Empty) != today)
        {
            UIManager.instance.formDailyReward.ResetDaily();
            PlayerPrefs.SetString("timedaily", today);
        }
    }
}
