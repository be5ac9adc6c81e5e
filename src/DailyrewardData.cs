using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily task list, ready in Awake because FormHome reads it in its own Awake. Entry i is
/// drawn on row i of FormDailyReward.lstItems. The first copy is kept across scenes; a later copy
/// removes its own object.
/// </summary>
public class DailyrewardData : MonoBehaviour
{
    public static DailyrewardData instance;

    public List<DailyReward> lst = new List<DailyReward>();

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // Entries 7 and 8 are the first and third video spin (CC_Interface reveals them).
        lst.Add(new DailyReward(0, "Play 1 match", 0, 1, 50));
        lst.Add(new DailyReward(1, "Play 3 matches", 0, 3, 100));
        lst.Add(new DailyReward(2, "Play 10 matches", 0, 10, 5));
        lst.Add(new DailyReward(3, "Win 1 match", 1, 1, 100));
        lst.Add(new DailyReward(4, "Win 3 matches", 1, 3, 200));
        lst.Add(new DailyReward(5, "Win 5 matches", 1, 5, 10));
        lst.Add(new DailyReward(6, "Play 5 matches", 0, 5, 50));
        lst.Add(new DailyReward(7, "Watch a video to spin the lucky wheel", 3, 1, 100));
        lst.Add(new DailyReward(8, "Watch 3 videos to spin the lucky wheel", 3, 3, 5));
    }
}
