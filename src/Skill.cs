/// <summary>
/// One skill of a hero or a boss, made by TypeSkill.
/// </summary>
public class Skill
{
	public CoreSkill coreSkill = new CoreSkill();
}
