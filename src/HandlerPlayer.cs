using UnityEngine;

/// <summary>
/// The hero's special and melee damage, as percent of the hero's max mana. PlayerView sets each
/// one when its skill fires; EnemyView reads them on the hit.
/// </summary>
public class HandlerPlayer : MonoBehaviour
{
	public float dameSkillSpecial1;
	public float dameSkillSpecial2;
	public float dameSkillSpecial3;
	public float dameSkillMelee;
}
