using System.Collections.Generic;

/// <summary>
/// The hero's values from "datagame" (GameView.CreatePlayer).
/// </summary>
public class Character
{
	public int id;
	public string name;
	public int health;
	public int mana;
	public int block;
	public int level;
	public List<Skill> lstSkill = new List<Skill>();
}
