/// <summary>
/// A skill's values from the "datagame" skill tables.
/// </summary>
public class CoreSkill
{
	// Index of the skill's prefab in ActionSkill's list.
	public int IndexSkill;
	// Boss skills: 1 fired straight, 2 falling, 3 from two points (HandlerEnemy).
	public int idGroup;
	public int CountAction;
	public float TimeDir;
	public float TimeDelay;
	// Hero skills: percent of max mana. Boss skill 1: health a regen gives back.
	public float Dame;
	// Mana a hero skill costs.
	public float Mana;
}
