using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement list, on the object named AchievementManager. It is ready in Awake because
/// FormHome reads it in its own Awake. The first copy is kept across scenes; a later copy removes
/// its own object.
/// </summary>
public class AchievementData : MonoBehaviour
{
    public static AchievementData instance;

    public List<Achievement> lst = new List<Achievement>();

    // Slot 0 is the first win; 1-5 are hero 1's transforms and 6-10 hero 2's (FormShopHeroes).
    static readonly string[] infors =
    {
        "Win your first match",
        "Buy your first Goku transform",
        "Buy Goku transform level 5",
        "Buy Goku transform level 10",
        "Buy Goku transform level 15",
        "Buy Goku transform level 20",
        "Buy your first Vegeta transform",
        "Buy Vegeta transform level 5",
        "Buy Vegeta transform level 10",
        "Buy Vegeta transform level 15",
        "Buy Vegeta transform level 20"
    };
    static readonly int[] rewards = { 200, 300, 1000, 2000, 3000, 5000, 300, 1000, 2000, 3000, 5000 };

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        AchievementFactory factory = new AchievementFactory();
        for (int i = 0; i < infors.Length; i++)
        {
            lst.Add(factory.Create(i, infors[i], rewards[i]));
        }
    }
}
