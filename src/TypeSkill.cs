using Core.Util;
using LitJson;
using UnityEngine;

/// <summary>
/// Makes skills from the "datagame" tables: "skillCharacter" for heroes and "skillEnemy" for
/// bosses, each indexed by skill id. The owner's id is not needed, as owners share the tables.
/// </summary>
public class TypeSkill : MonoBehaviour
{
	JsonData jsonvale;

	void Awake()
	{
		TextAsset txt = Resources.Load("datagame") as TextAsset;
		jsonvale = JsonMapper.ToObject(txt.ToString());
	}

	// A hero skill also has its mana cost.
	public Skill CreateSkill(int idCharacter, int idSkill)
	{
		JsonData val = jsonvale["skillCharacter"][idSkill];
		Skill skill = NewSkill(val);
		skill.coreSkill.Mana = Utils.GetFloat(val["mana"].ToString());
		return skill;
	}

	// A boss skill also has its group, shot count and delay between falling shots.
	public Skill SkillEnemy(int idEnemy, int idSkill)
	{
		JsonData val = jsonvale["skillEnemy"][idSkill];
		Skill skill = NewSkill(val);
		skill.coreSkill.idGroup = Utils.GetInt(val["idGroup"].ToString());
		skill.coreSkill.CountAction = Utils.GetInt(val["countAction"].ToString());
		skill.coreSkill.TimeDelay = Utils.GetFloat(val["timeDelay"].ToString());
		return skill;
	}

	Skill NewSkill(JsonData val)
	{
		Skill skill = new Skill();
		skill.coreSkill.IndexSkill = Utils.GetInt(val["indexSkill"].ToString());
		skill.coreSkill.TimeDir = Utils.GetFloat(val["timeDir"].ToString());
		skill.coreSkill.Dame = Utils.GetFloat(val["dame"].ToString());
		return skill;
	}
}
