/*
 * Runs one enemy in a fight. Start caches the shared managers and picks the hit-effect set, and a
 * wave-1 enemy then moves onto its first slot. Each frame Update asks aiStates to start moves and
 * attacks while play is live and no special hit or skill is in progress, counts down the stun, and
 * turns mouse releases into a click skill. OnCollisionEnter2D reads damage from the player skill
 * that touched the enemy and hands it to TakeDamage. TakeDamage lowers both this enemy's heath and
 * the shared gameView.HealthEnemy pool, and either advances the wave or ends the game.
 */
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using EnergyBarToolkit;
using cfxNotification;

public class EnemyView : cfxNotificationIntegratedReceiver
{
	private string nameAnimation;
	private RandomByWeight randombyWeight;

	public GameObject obj_Health;
	public EnergyBar energyBar;
	public Transform pointtxtdameTrans;
	public TextRenderUGUI txtrenderUGUI;

	[HideInInspector]
	public GameView gameView;
	private GameManager gameManager;

	[HideInInspector]
	private CapsuleCollider2D _coll;

	#region
	//***********************************************************************************************************
	// CLASS LOCAL
	//***********************************************************************************************************
	[Header("CLASS LOCAL")]
	[Space(10)]
	public SkeletonAnimation skeleton;
	public HandlerEnemy handlerEnemy;
	public AIStates aiStates;
	[HideInInspector]
	public CameraShake camShake;
	[HideInInspector]
	public Transform trans;

	//***********************************************************************************************************
	// GameObject Effect
	//***********************************************************************************************************
	[Header("POS BONE SKILL / EFFECT")]
	[Space(10)]
	public GameObject posCenterHand;
	public GameObject posHandSkill;
	public GameObject eff_Hand_L;
	public GameObject eff_Hand_R;
	public GameObject eff_skill_boss;
	public Transform pos_Pet;
	public GameObject pet;


	//***********************************************************************************************************
	// VARIABLE FIGHTING
	//***********************************************************************************************************
	#region VARIABLE FIGHTING
	[Header("VARIABLES DATA")]
	[Space(10)]
	public int ID;
	public int indexInList;
	public float normalRate;
	public float attackRate;
	/// <summary>
	/// Seconds of travel per unit of distance in Move, so a 10-unit move takes 0.9 s.
	/// </summary>
	public float TimetoChange = (0.09f);
	/// <summary>
	/// Move sets this to the travel time plus normalRate, and ResetAfterHit sets it back to 0.5.
	/// </summary>
	public float nextMove = 0.5f;
	public float heath;
	public float healthDefault;
	public string percentSkill;
	public string Dame;
	public int canMove;
	public int Wave;
	public int indexPosFirst;
	public int PercentSkill1;
	public int PercentSkill2;
	public int PercentSkill3;
	#endregion


	#region STATES
	//***********************************************************************************************************
	// STATES
	//***********************************************************************************************************
	[Header("STATES")]
	[Space(10)]
	public bool isMoving;
	public bool isAttack;
	public bool isSkill;
	public bool isHitSpecial;
	public bool isUseSkillSpecial;
	public bool isChange;
	public bool isMoveTarget;
	/// <summary>
	/// Seconds of stun left after a special-3 hit. Update counts it down while isHitSpecial is set.
	/// </summary>
	float timeStun = -1;
	/// <summary>
	/// Minimum gap in seconds between click-triggered skills. Update and OnMouseDown enforce it
	/// through timedelay.
	/// </summary>
	float timeRateClick = 0.5f;
	#endregion

	#region VALUE USES
	//***********************************************************************************************************
	// VALUE USES
	//***********************************************************************************************************
	[Header("VALUE USES")]
	[Space(10)]
	public int indexPosChange;
	private float dame;

	/// <summary>
	/// Earliest Time.time at which the next click is accepted. Both click paths share it, so
	/// together they fire at most once per timeRateClick.
	/// </summary>
	private float timedelay;
	[HideInInspector]
	public int indexPos;
	/// <summary>
	/// Indexed by idAnim in ChangeAnimation. Entries 0 and 1 are both "idle" so that IDs 14 and 15
	/// can swap index 1 alone for "idle_2".
	/// </summary>
	private readonly string[] lstStrAnim = new string[]
	{
		"idle",
		"idle",
		"move_up",
		"move_down",
		"skill_1",
		"tu_skill_3",
		"skill_2",
		"skill_3"
	};

	private ContactPoint2D[] contacts = new ContactPoint2D[2];
	private bool isAddedCoin;

	[HideInInspector]
	public Enemy enemy = new Enemy();
	/// <summary>
	/// TakeDamage uses these by index: 0 is a normal hit, 1 a special hit, 2 the death effect and 3
	/// a melee hit.
	/// </summary>
	private GameObject[] lstEffHit;

	private ConfigManager configManager;
	#endregion

	#endregion

	private void Awake()
	{
		skeleton = GetComponent<SkeletonAnimation>();
		// GameView is found through the object named "GameManager", and camShake is read from it
		// here so it is ready before Start runs.
		gameView = GameObject.Find("GameManager").GetComponent<GameView>();
		_coll = GetComponent<CapsuleCollider2D>();
		camShake = gameView.camShake;
	}

	/// <summary>
	/// Fills each singleton reference only while it is still null.
	/// </summary>
	void GetManager()
	{
		if (gameManager == null)
		{
			gameManager = GameManager.instance;
		}
		if (configManager == null)
		{
			configManager = ConfigManager.instance;
		}
	}
	#region FN UNITY

	private void Start()
	{
		GetManager();
		randombyWeight = gameView.gameObject.GetComponent<RandomByWeight>();
		trans = transform;

		if (obj_Health != null) energyBar = obj_Health.GetComponent<EnergyBar>();
		
		// Any hero index other than 1 or 2 leaves lstEffHit unassigned, and TakeDamage indexes
		// into it.
		switch (ConfigManager.instance.IndexHero)
		{
			case 1:
				lstEffHit = gameView.actionSkill.lstHit_EnemyByGoku;
				break;
			case 2:
				lstEffHit = gameView.actionSkill.lstHit_EnemyByGoku;
				break;
		}

		// Only wave-1 enemies enter the field from Start.
		if (Wave == 1)
		{
			MoveStart();
		}
	}

	private void MoveStart()
	{
		_coll.enabled = true;
		if (Wave == 1)
		{
			StartCoroutine(gameManager.MoveObjectTodir(gameObject, gameView.lstPosEnemy[indexPosFirst], 2, 1));
		}
	}

	/// <summary>
	/// Tweens linearly to slot i of gameView.lstPosEnemy and keeps isMoving true until the tween
	/// completes. For example, a distance of 5 with TimetoChange 0.09 gives a 0.45 s move and
	/// nextMove = 0.45 + normalRate.
	/// </summary>
	public void Move(int i)
	{
		nextMove = 0f;
		isMoving = true;
		float distance = Vector3.Distance(transform.position, gameView.lstPosEnemy[i]);
		nextMove = distance * TimetoChange + normalRate;

		transform.DOMove(gameView.lstPosEnemy[i], distance * TimetoChange).SetEase(Ease.Linear).OnComplete(() =>
		{
			isMoving = false;
		});
	}

	public void ActiveEffHand(bool isActive)
	{
		eff_Hand_L.SetActive(isActive);
		eff_Hand_R.SetActive(isActive);
	}

	private void Update()
	{
		// The AI runs only during live play. While isHitSpecial or isUseSkillSpecial is set, it
		// starts nothing.
		if (gameManager.isStartGaming && !gameManager.isEndGame && !gameView.isChangeMap)
		{
			if (isHitSpecial || isUseSkillSpecial)
			{
			}
			else
			{
				if (canMove == 1)
				{
					aiStates.InitMove();
				}
				if (!isSkill)
				{
					aiStates.InitAttack();
				}
			}
		}
		if (isHitSpecial)
		{
			// Unscaled time makes the stun last real seconds whatever Time.timeScale is.
			if (timeStun > 0)
				timeStun -= Time.unscaledDeltaTime;
			else
				isHitSpecial = false;
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (!IsPointerOverUIObject())
			{
				RaycastHit hit;
				Ray ray = gameView.cam.ScreenPointToRay(Input.mousePosition);
				// The mask 1 << 2 limits this 3D raycast to layer 2, so only 3D colliders on that
				// layer count.
				if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << 2))
				{
					if (hit.collider.gameObject.tag == "moveZone")
					{
					}
					else if (hit.collider.gameObject.tag == "Enemy")
					{
						if (Time.time >= timedelay)
						{
							timedelay = Time.time + timeRateClick;
							gameView.OnClickSkill(5);
							// The melee target is taken from this enemy's position, not from the
							// collider the ray hit.
							gameView.vt_Atkmelee = transform.position;
						}
					}
				}
			}
		}
	}
	#endregion

	#region EVENT MOUSE

	private void OnMouseDown()
	{
		if (!IsPointerOverUIObject())
		{
			if (Time.time >= timedelay)
			{
				timedelay = Time.time + timeRateClick;
				gameView.OnClickSkill(5);
				gameView.vt_Atkmelee = transform.position;
			}
		}
	}

	/// <summary>
	/// Returns true when the pointer is over any element hit by the EventSystem raycasters, so taps
	/// on UI do not trigger attacks.
	/// </summary>
	private bool IsPointerOverUIObject()
	{
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		var results = new System.Collections.Generic.List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
		return results.Count > 0;
	}
	#endregion

	#region  Damege
	/// <summary>
	/// Damage is first capped at the remaining heath; with heath 30, a hit of 50 counts as 30. The
	/// same amount comes off the shared pool, and a pool below 1 snaps to 0.
	/// </summary>
	public void TakeDamage(float dame, Vector2 point, bool isSpecial, bool isAtkMelee)
	{
		if (!gameView.gameManager.isEndGame && !gameView.isChangeMap)
		{
			if (dame >= heath) dame = heath;

			if (gameView.HealthEnemy > 0)
			{
				gameView.HealthEnemy = gameView.HealthEnemy - dame;
			}

			if (gameView.HealthEnemy < 0 || gameView.HealthEnemy < 1)
			{
				gameView.HealthEnemy = 0;
				// Zeroing heath when the pool empties makes this enemy die below, even if its own
				// health remained.
				heath = 0;
			}

			// After the zeroing above this goes negative, which is why heath is clamped to 0 after
			// the bar update.
			heath = heath - dame;
			// Bar percent, e.g. heath 40 of healthDefault 200 gives 20.
			energyBar.valueCurrent = (int)((heath / healthDefault) * 100.0f);
			// Integer Random.Range excludes the upper bound, so a hit of 10 shows as 1800 to 1990.
			int displayScale = UnityEngine.Random.Range(180, 200);

			txtrenderUGUI.InstanceObject((int)(dame * displayScale), pointtxtdameTrans);

			gameView.CountCombo++;
			if (heath < 0) heath = 0;


			// On the last wave an empty pool ends the game. A special hit instead plays an effect,
			// and adds slow motion once the pool is below half.
			if (gameView.WaveCurrent == gameView.MaxWave)
			{
				if (gameView.HealthEnemy == 0)
				{
					gameView.gameManager.voiceEnemy.PlaySound(1);
					camShake.ShakeCamera(6, 0.5f);
					gameManager.PlaySlowMotionEffect(0.4f, 1.25f);
					gameView.ManaEnemy = 0f;
					gameManager.formInfor.img_ManaEn.fillAmount = 0;
					GameManager.instance.BrokenGlass();
					gameManager.isEndGame = true;
					gameManager.SetEndgame();
				}
				else if (isSpecial)
				{
					gameView.eventAnimator.OnStartEff();
					if (gameView.HealthEnemy < gameView.MaxHealthEnemy / 2)
					{
						gameManager.PlaySlowMotionEffect(.3f, 1.25f);
					}
				}
			}
			else
			{
				// On earlier waves an empty pool advances the wave. The boss count comes from the
				// wave-2 figure when the new wave is 2, otherwise from the wave-3 figure.
				if (gameView.HealthEnemy <= 0)
				{
					gameView.gameManager.voiceEnemy.PlaySound(1);
					gameView.WaveCurrent++;

					gameView.Count_BossInWave = gameView.WaveCurrent == 2 ? gameView._headHealthEnemyManager.count_BossWave2 : gameView._headHealthEnemyManager.count_BossWave3;
					isChange = true;

					// Setting nextNormal here keeps CheckNextWaveException from running in the
					// death branch below.
					gameView.nextNormal = true;
					gameView.NextWave(gameView.WaveCurrent);
				}
			}

			if (heath == 0)
			{
				Destroy(GetComponent<CapsuleCollider2D>());

				gameView.gameManager.soundEffectEnemy.PlaySound(4);
				gameView.gameManager.voiceEnemy.PlaySound(4);
				GetComponent<CapsuleCollider2D>().enabled = false;
				Instantiate(lstEffHit[2], point, Quaternion.identity);

				gameManager.InstanceCoins(gameView.actionSkill.eff_coins, point, 0.5f, 1.5f);

				// Enemy ID 19 carries a pet that must go with it.
				if (ID == 19)
				{
					Destroy(pet.gameObject);
				}

				// The counters drop before the wave and end-game checks so those checks see this
				// enemy as gone.
				gameView.soBoss--;
				gameView.Count_BossInWave--;
				if (!gameView.nextNormal)
				{
					gameView.CheckNextWaveException();
				}
				gameView.CheckEndGameException();
				Destroy(gameObject);
			}
			else
			{
				if (isSpecial)
				{
					lstEffHit[1].Spawn(point);
					camShake.ShakeCamera(6, 0.5f);
					gameView.gameManager.soundEffectEnemy.PlaySound(5);
					gameView.gameManager.voiceEnemy.PlaySound(3);
				}
				else if (isAtkMelee)
				{
					lstEffHit[3].Spawn(point);
					gameView.gameManager.soundEffectEnemy.PlaySound(8);
					gameView.gameManager.voiceEnemy.PlaySound(3);
				}
				else
				{
					lstEffHit[0].Spawn(point);
					gameView.gameManager.soundEffectEnemy.PlaySound(5);
					gameView.gameManager.voiceEnemy.PlaySound(3);
				}
			}
		}
	}

	/// <summary>
	/// Returns the effect to its pool after one second.
	/// </summary>
	IEnumerator IEDestroyEffHit(GameObject effHit)
	{
		yield return new WaitForSeconds(1);
		if (gameObject != null)
		{
			effHit.Recycle();
		}
	}
	#endregion

	/// <summary>
	/// Picks a skill index by the PercentSkill weights. One skill, or a count outside 1 to 3, gives
	/// index 0.
	/// </summary>
	public void SetAttack()
	{
		int count = enemy.lstSkill.Count;
		int percentSkill = 0;
		switch (count)
		{
			case 1:
				percentSkill = 0;
				break;
			case 2:
				percentSkill = randombyWeight.RandomTwoSetElement(PercentSkill1, PercentSkill2);
				break;

			case 3:
				percentSkill = randombyWeight.RandomThreeSetElement(PercentSkill1, PercentSkill2, PercentSkill3);
				break;
		}
		handlerEnemy.HandlerSkill(percentSkill);
	}

	#region SET ANIMATION

	/// <summary>
	/// Replaces whatever plays on track 0. IDs 14 and 15 use their own idle and skill-4 clips.
	/// </summary>
	public void ChangeAnimation(int idAnim, bool isLoop)
	{
		nameAnimation = lstStrAnim[idAnim];
		if (ID == 14 || ID == 15)
		{
			if (idAnim == 1)
			{
				nameAnimation = "idle_2";
			}
			if (idAnim == 5)
			{
				nameAnimation = "tu_skill_4";
			}
		}
		skeleton.state.SetAnimation(0, nameAnimation, isLoop);
	}
	#endregion

	#region EVENT HIT

	/// <summary>
	/// The tag of the colliding object picks how damage is read. Skill hits use an InforDameSkill
	/// value, while special and melee hits use a percentage of gameView.MaxManaPL.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{
		switch (coll.gameObject.tag)
		{
			case "player_skillMuti":
				InforDameSkill inforMulti = coll.collider.GetComponent<InforDameSkill>();
				if (inforMulti != null)
				{
					dame = inforMulti.damage;
				}
				// dame is a field, so without an InforDameSkill the previous hit's value is
				// reused. The int cast truncates, e.g. 12.7 to 12.
				TakeDamage((int)dame, coll.contacts[0].point, false, false);


				break;

			case "player_skillsingle":
				InforDameSkill inforSingle = coll.collider.GetComponent<InforDameSkill>();
				if (inforSingle != null)
				{
					dame = inforSingle.damage;
				}
				else
				{
					InforDameSkill inforParent = coll.transform.parent.GetComponent<InforDameSkill>();
					dame = inforParent.damage;
				}

				TakeDamage((int)dame, coll.contacts[0].point, false, false);

				// Pooled projectiles get child 1 hidden before recycling. Others are destroyed
				// outright.
				if (coll.gameObject.GetComponent<SkillCollisioControl>().isPooling)
				{
					coll.gameObject.transform.GetChild(1).gameObject.SetActive(false);
					coll.gameObject.Recycle();
				}
				else
				{
					Destroy(coll.gameObject);
				}
				break;

			#region
			case "player_skillspecial1":
				// For example, dameSkillSpecial1 = 50 and MaxManaPL = 200 deal 100.
				dame = gameView.playerView.handlerPlayer.dameSkillSpecial1 * 0.01f;
				TakeDamage(gameView.MaxManaPL * dame, coll.contacts[0].point, true, false);

				break;

			case "player_skillspecial2":
				dame = gameView.playerView.handlerPlayer.dameSkillSpecial2 * 0.01f;
				TakeDamage(gameView.MaxManaPL * dame, coll.contacts[0].point, true, false);

				// Character 2's projectile survives the hit. For others, a nested projectile is
				// removed together with its parent.
				if (gameView.character.id != 2)
				{
					if (coll.transform.root != coll.transform)
					{
						Destroy(coll.transform.parent.gameObject);
					}
					else
					{
						Destroy(coll.gameObject);
					}
				}
				break;

			case "player_skillspecial3":
				dame = gameView.playerView.handlerPlayer.dameSkillSpecial3 * 0.01f;
				// This hit uses the enemy's own position rather than a contact point, then stuns
				// for 2 seconds.
				TakeDamage(gameView.MaxManaPL * dame, transform.position, true, false);
				isHitSpecial = true;
				timeStun = 2;
				break;

			// atk melee
			case "player_atkMelee":
				dame = gameView.playerView.handlerPlayer.dameSkillMelee * 0.01f;
				TakeDamage(gameView.MaxManaPL * dame, coll.contacts[0].point, false, true);
				break;
				#endregion
		}
	}

	#endregion

	#region Action pl

	/// <summary>
	/// After t seconds, clears the AI timers and restores the default nextMove.
	/// </summary>
	IEnumerator ResetAfterHit(float t)
	{
		yield return new WaitForSeconds(t);
		aiStates._nrmTimer = 0f;
		aiStates._atTimer = 0f;
		nextMove = 0.5f;
	}
	#endregion
}
