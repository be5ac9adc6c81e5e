/*
 * Awake publishes this object as current and sorts width over height into indexScreen by the first
 * bound the ratio falls below. For example, 1920 by 1080 gives 1.78, which is under 1.8, so 5;
 * 2340 by 1080 gives 2.17, so 6. Any portrait screen is below 1.4, so it gets 1.
 */
using UnityEngine;

/// <summary>
/// indexScreen sorts the screen's width to height: 1 (4:3) to 6 (wider than 16:9).
/// </summary>
public class SetAspectRatio : MonoBehaviour
{
    public static SetAspectRatio current;
    public int indexScreen;

    void Awake()
    {
        current = this;
        float ratio = (float)Screen.width / Screen.height;
        if (ratio < 1.4f)
        {
            indexScreen = 1;    // 4:3
        }
        else if (ratio < 1.55f)
        {
            indexScreen = 2;    // 3:2
        }
        else if (ratio < 1.63f)
        {
            indexScreen = 3;    // 16:10
        }
        else if (ratio < 1.7f)
        {
            indexScreen = 4;    // 5:3
        }
        else if (ratio < 1.8f)
        {
            indexScreen = 5;    // 16:9
        }
        else
        {
            indexScreen = 6;    // 18:9 and wider
        }
    }
}
