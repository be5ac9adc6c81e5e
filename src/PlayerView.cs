using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// On each hero prefab, beside its SkeletonAnimation, SpineController (the animation names) and
/// HandlerPlayer. A skill plays its animation; its "attack" events fire the skill and its
/// "to_idle" event ends it. Boss skills hit capsulecoll and call TakeDamage.
/// </summary>
public class PlayerView : cfxNotificationIntegratedReceiver
{
	public CapsuleCollider2D capsulecoll;
	public HandlerPlayer handlerPlayer;
	public GameObject posCenterHand;
	public GameObject eff_khienbaove;
	public ActionSkill actionSkill;

	public bool isShield;
	public bool isTransform;
	// Transform level owned (ConfigManager.LvChar); 0 cannot transform.
	public int levelTransform;

	GameView gameView;
	GameManager gameManager;
	SkeletonAnimation skeleton;
	SpineController spine;
	int indexAction;

	void Awake()
	{
		gameView = GameView.instance;
		gameManager = GameManager.instance;
		actionSkill = gameView.actionSkill;
		skeleton = GetComponent<SkeletonAnimation>();
		spine = GetComponent<SpineController>();
		levelTransform = ConfigManager.instance.LvChar;
	}

	void Start()
	{
		skeleton.state.Event += HandleEvent;
		skeleton.state.SetAnimation(0, spine.idle, true);
	}

	void OnEnable()
	{
		// Shown again after a reborn: the shield lasts two seconds.
		if (isShield)
		{
			StartCoroutine(IEOffShield(2f));
		}
	}

	/// <summary>
	/// Index is the button's: 0 multi, 1 single, 2-4 specials 1-3, 5 melee, 6 transform. One skill
	/// at a time; melee costs nothing, so a hero out of mana can still fight.
	/// </summary>
	public void ActionSkill(int index)
	{
		if (gameView.isSkill || (index == 6 && (levelTransform == 0 || isTransform)))
		{
			return;
		}
		float cost = index == 5 ? 0f : gameView.character.lstSkill[index].coreSkill.Mana;
		if (gameView.Mana < cost)
		{
			gameManager.SetNotEnoughMana();
			return;
		}
		gameView.Mana -= cost;
		gameManager.UpdateMana();
		gameView.isSkill = true;
		indexAction = index;
		if (index == 6)
		{
			isTransform = true;
			skeleton.Skeleton.SetSkin("ssj_" + levelTransform);
			gameManager.btnManager.btn_Transform.SetEnableBtn(false);
		}
		skeleton.state.SetAnimation(0, GetAnimation(index), false);
	}

	string GetAnimation(int index)
	{
		switch (index)
		{
			case 0:
				return spine.skillMore;
			case 1:
				return spine.skillKame;
			case 2:
				return spine.skill2;
			case 3:
				return spine.skill3;
			case 4:
				return spine.skill4;
			case 5:
				// The three melee blows take turns.
				gameView.indexChooseAtkMelee = (gameView.indexChooseAtkMelee + 1) % 3;
				return gameView.indexChooseAtkMelee == 0 ? spine.skillMelee_1 : gameView.indexChooseAtkMelee == 1 ? spine.skillMelee_2 : spine.skillMelee_3;
			default:
				return spine.transform;
		}
	}

	void HandleEvent(TrackEntry entry, Spine.Event e)
	{
		switch (e.Data.Name)
		{
			case "attack":
				FireSkill();
				break;
			case "to_idle":
				gameView.isSkill = false;
				skeleton.state.SetAnimation(0, spine.idle, true);
				break;
		}
	}

	void FireSkill()
	{
		if (indexAction == 6)
		{
			return;
		}
		CoreSkill core = gameView.character.lstSkill[indexAction].coreSkill;
		// Percent of max mana; a transformed hero hits 10% harder a transform level.
		float dame = core.Dame * (isTransform ? 1f + 0.1f * levelTransform : 1f);
		switch (indexAction)
		{
			case 2:
				handlerPlayer.dameSkillSpecial1 = dame;
				break;
			case 3:
				handlerPlayer.dameSkillSpecial2 = dame;
				break;
			case 4:
				handlerPlayer.dameSkillSpecial3 = dame;
				break;
			case 5:
				handlerPlayer.dameSkillMelee = dame;
				break;
		}
		actionSkill.ActionSkillPlayer(indexAction, core, posCenterHand.transform.position, dame * gameView.MaxManaPL / 100f);
	}

	/// <summary>
	/// A boss skill hit: health falls unless shielded, a hit ends the combo, and at 0 the match is
	/// lost and the hero is hidden until a reborn.
	/// </summary>
	public void TakeDamage(float dame)
	{
		if (isShield || gameManager.isEndGame)
		{
			return;
		}
		gameView.Health = Mathf.Max(gameView.Health - dame, 0f);
		gameView.CountCombo = 0;
		sendNotification("changehealth");
		if (gameView.Health == 0)
		{
			gameManager.isEndGame = true;
			gameManager.SetEndgame();
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Called while hidden: back to the untransformed look, idle and shielded.
	/// </summary>
	public void RebornHero()
	{
		skeleton.Skeleton.SetSkin("default");
		skeleton.state.SetAnimation(0, spine.idle, true);
		gameManager.btnManager.btn_Transform.SetEnableBtn(levelTransform > 0);
		isShield = true;
		eff_khienbaove.SetActive(true);
	}

	IEnumerator IEOffShield(float t)
	{
		yield return new WaitForSeconds(t);
		isShield = false;
		eff_khienbaove.SetActive(false);
	}
}
