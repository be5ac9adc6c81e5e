using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fight's skill and effect prefabs, and the firing of hero and boss skills. Boss skill
/// damage is the boss's skill percent of maxManaEnemy, handed to the skill object through
/// IGetDamages as PetAction does; skill 1 fires straight, skill 2 falls and skill 3 comes from
/// two points.
/// </summary>
public class ActionSkill : MonoBehaviour
{
	// Hit effects on a boss: normal, special, death, melee (EnemyView).
	public GameObject[] lstHit_EnemyByGoku;
	public GameObject eff_coins;
	public GameObject pet_Dragon;
	public GameObject eff_RegenHealth;
	public GameObject eff_transformKid;
	// Boss skill objects (BossSkill) by IndexSkill.
	public GameObject[] lstSkillEnemy1;
	// Hero skill objects by IndexSkill, tagged as EnemyView expects.
	public GameObject[] lstSkillPlayer;

	GameView gameView;

	void Start()
	{
		gameView = GameView.instance;
	}

	#region Player
	/// <summary>
	/// Fires hero skill index (the button's) from pos. Multi sends one shot at each boss, single
	/// and specials 1 and 2 one shot at the first boss, special 3 lands on every boss and melee
	/// hits where the boss was tapped. damage goes to the shots' InforDameSkill.
	/// </summary>
	public void ActionSkillPlayer(int index, CoreSkill core, Vector3 pos, float damage)
	{
		GameObject prefab = lstSkillPlayer[core.IndexSkill];
		List<Transform> targets = GetTargets();
		switch (index)
		{
			case 0:
				foreach (Transform target in targets)
				{
					Fly(prefab, pos, target, core.TimeDir, damage);
				}
				break;
			case 4:
				foreach (Transform target in targets)
				{
					Destroy(Instantiate(prefab, target.position, Quaternion.identity), 1f);
				}
				break;
			case 5:
				Destroy(Instantiate(prefab, gameView.vt_Atkmelee, Quaternion.identity), 0.3f);
				break;
			default:
				if (targets.Count > 0)
				{
					Fly(prefab, pos, targets[0], core.TimeDir, damage);
				}
				break;
		}
	}

	// The bosses that can be hit now: their collider is on.
	List<Transform> GetTargets()
	{
		List<Transform> targets = new List<Transform>();
		for (int i = 0; i < gameView.obj_LstEnemy.transform.childCount; i++)
		{
			Transform child = gameView.obj_LstEnemy.transform.GetChild(i);
			CapsuleCollider2D coll = child.GetComponent<CapsuleCollider2D>();
			if (coll != null && coll.enabled)
			{
				targets.Add(child);
			}
		}
		return targets;
	}

	void Fly(GameObject prefab, Vector3 pos, Transform target, float time, float damage)
	{
		GameObject skill = Instantiate(prefab, pos, Quaternion.identity);
		InforDameSkill infor = skill.GetComponent<InforDameSkill>();
		if (infor != null)
		{
			infor.damage = damage;
		}
		StartCoroutine(IEFly(skill, target, time));
	}

	/// <summary>
	/// Follows the target at the speed that reaches it in time, stays a moment and goes away. A
	/// shot EnemyView destroys on the hit just stops.
	/// </summary>
	IEnumerator IEFly(GameObject skill, Transform target, float time)
	{
		Vector3 end = target.position;
		float speed = Vector3.Distance(skill.transform.position, end) / time;
		while (skill != null && skill.transform.position != end)
		{
			if (target != null)
			{
				end = target.position;
			}
			skill.transform.position = Vector3.MoveTowards(skill.transform.position, end, speed * Time.deltaTime);
			yield return null;
		}
		if (skill != null)
		{
			Destroy(skill, 0.2f);
		}
	}
	#endregion

	#region Boss
	/// <summary>
	/// Skill 1: countAction shots from pos, one every 0.2 s, each reaching the hero in timeDir.
	/// </summary>
	public void ActionSkillBoss(int idEnemy, int indexSkill, Vector3 pos, float timeDir, int countAction)
	{
		StartCoroutine(IEFireBoss(indexSkill, pos, timeDir, countAction, 0.2f, 0f, gameView.EN_dameSkill1));
	}

	/// <summary>
	/// Skill 2: falls from pos on firePoints points 1.5 apart around the hero (one point if 0),
	/// one every timeDelay.
	/// </summary>
	public void ActionSkillBoss_Down(int indexSkill, float timeDelay, int firePoints, Vector3 pos)
	{
		StartCoroutine(IEFireBoss(indexSkill, pos, 0f, firePoints > 0 ? firePoints : 1, timeDelay, 1.5f, gameView.EN_dameSkill2));
	}

	/// <summary>
	/// Skill 3: one shot from each point at once.
	/// </summary>
	public void ActionSkill_BossPoints(int indexSkill, Vector3 from, Vector3 to)
	{
		FireBoss(indexSkill, from, 0f, 0f, gameView.EN_dameSkill3);
		FireBoss(indexSkill, to, 0f, 0f, gameView.EN_dameSkill3);
	}

	// Shot i of count lands (i - (count - 1) / 2) * spread beside the hero.
	IEnumerator IEFireBoss(int indexSkill, Vector3 pos, float timeDir, int count, float timeDelay, float spread, int percent)
	{
		for (int i = 0; i < count; i++)
		{
			FireBoss(indexSkill, pos, timeDir, (i - (count - 1) * 0.5f) * spread, percent);
			yield return new WaitForSeconds(timeDelay);
		}
	}

	// timeDir 0 keeps the prefab's own flight time.
	void FireBoss(int indexSkill, Vector3 pos, float timeDir, float offsetX, int percent)
	{
		GameObject g = Instantiate(lstSkillEnemy1[indexSkill], pos, Quaternion.identity);
		BossSkill skill = g.GetComponent<BossSkill>();
		if (timeDir > 0)
		{
			skill.timeDir = timeDir;
		}
		skill.offsetX = offsetX;
		skill.GetDame(percent * 0.01f * gameView.maxManaEnemy);
	}
	#endregion
}
