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

	public Skill CreateSkill(int idCharacter, int idSkill)
	{
		return NewSkill(jsonvale["skillCharacter"][idSkill]);
	}

	public Skill SkillEnemy(int idEnemy, int idSkill)
	{
		return NewSkill(jsonvale["skillEnemy"][idSkill]);
	}

	Skill NewSkill(JsonData val)
	{
		Skill skill = new Skill();
		skill.coreSkill.IndexSkill = Utils.GetInt(val["indexSkill"].ToString());
		skill.coreSkill.idGroup = Utils.GetInt(val["idGroup"].ToString());
		skill.coreSkill.CountAction = Utils.GetInt(val["countAction"].ToString());
		skill.coreSkill.TimeDir = Utils.GetFloat(val["timeDir"].ToString());
		skill.coreSkill.TimeDelay = Utils.GetFloat(val["timeDelay"].ToString());
		skill.coreSkill.Dame = Utils.GetFloat(val["dame"].ToString());
		skill.coreSkill.Mana = Utils.GetFloat(val["mana"].ToString());
		return skill;
	}
}
