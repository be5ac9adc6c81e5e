using System.Collections.Generic;

/// <summary>
/// One boss of a level: name and skills from "datagame", the rest from "leveldata".
/// </summary>
public class Enemy
{
	public int id;
	public string name;
	public List<Skill> lstSkill = new List<Skill>();
	public float normalrate;
	public float attackrate;
	public int canMove;
	public int wave;
	public int posFirstStart;
	// Skill damage "a-b-c", percent of the boss's max mana.
	public string Dame;
	public int health;
	public int mana;
	// Skill weights "a-b-c".
	public string PercentSkill;
}
