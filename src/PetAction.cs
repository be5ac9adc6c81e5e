/*
 * Pet that, after StartAttack, moves toward the enemy's pos_Pet every physics step and, after 10
 * s, plays its attack animation _timesAttack times. StartSkill spawns a skill object at
 * posStart_Skill, deals damage to it through IGetDamages and destroys it after _timeDestroySkill.
 */
using UnityEngine;
using System.Collections;

public class PetAction : MonoBehaviour {
	[SerializeField]
	float _timesAttack;

	[SerializeField]
	float _timeRepeatAttack;

	[SerializeField]
	float _timeDestroySkill;

	[SerializeField]
	int idSkill;

	[SerializeField]
	Transform posStart_Skill;

	[SerializeField]
	Animator anim;

	[SerializeField]
	AudioSource audioSource;

	GameView gameView;
	Transform posEnemy;

	bool isStarted;
	public string str_Idle;
	public string str_Attack;

	void Start(){
		gameView = GameView.instance;

	}
	public void StartAttack(EnemyView ene){
		gameView = GameView.instance;
		if (gameView.obj_LstEnemy.transform.GetChild (0).gameObject != null) {
			posEnemy = ene.pos_Pet;		
		}
		isStarted = true;

		StartCoroutine (StartChange ());
	}

	IEnumerator StartChange(){
		yield return new WaitForSeconds (10f);
		int count = 0;
		// count is compared with a float, so _timesAttack 2.5 plays the attack three times, each
		// followed by a _timeRepeatAttack wait.
		while(count < _timesAttack){
			count++;
			anim.Play (str_Attack);
			yield return new WaitForSeconds (_timeRepeatAttack);
		}



	}
	public void StartSkill() {
		Core.Model.SoundManager.PlaySound (audioSource);
		GameObject objSkill = Instantiate (gameView.actionSkill.lstSkillEnemy1 [idSkill]);
		objSkill.transform.position = posStart_Skill.transform.position;
		IGetDamages dameSkill = objSkill.GetComponent<IGetDamages> ();
		// Damage is EN_dameSkill3 percent of maxManaEnemy: 50 and 200 give 100.
		float dame = gameView.EN_dameSkill3 * 0.01f * gameView.maxManaEnemy;
		if (dameSkill != null) {
			dameSkill.GetDame (dame);
		}
		Destroy (objSkill,_timeDestroySkill);
	}

	void FixedUpdate() {
		if (gameView.obj_LstEnemy.transform.GetChild (0).gameObject != null && isStarted) {
			// MoveTowards never passes the target, and it covers at most 6 units per second of
			// fixed time.
			transform.position = Vector3.MoveTowards (transform.position, posEnemy.position, 6f*Time.deltaTime);
		}
	}
	public void BackIdle()
	{
		anim.Play (str_Idle);
	}
}
