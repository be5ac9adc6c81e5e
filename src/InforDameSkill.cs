using UnityEngine;

/// <summary>
/// The damage a player skill object deals to the enemy it hits.
/// </summary>
public class InforDameSkill : MonoBehaviour
{
	public float damage;
}
