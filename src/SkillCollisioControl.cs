using UnityEngine;

/// <summary>
/// isPooling: the single-target shot goes back to the pool on a hit instead of being destroyed.
/// </summary>
public class SkillCollisioControl : MonoBehaviour
{
	public bool isPooling;
}
