using UnityEngine;

/// <summary>
/// Value of health bar of boss
/// </summary>
public class HealthEnemyManager : MonoBehaviour
{
    public static HealthEnemyManager instance;

    public int count_BossWave1, count_BossWave2, count_BossWave3;
    public float HealthWave1, HealthWave2, HealthWave3;

    public float ManaWave1, ManaWave2, ManaWave3;

    public float HealthMax;

    private void Awake() {
        instance = this;
    }
}
