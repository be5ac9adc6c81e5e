using UnityEngine;

/// <summary>
/// A boss's timers, counted up by EnemyView.Update while the fight runs: a boss that may move
/// walks to a random slot of lstPosEnemy once nextMove has passed, and attacks every attackRate.
/// </summary>
public class AIStates : MonoBehaviour
{
	public float _nrmTimer;
	public float _atTimer;

	EnemyView enemyView;

	void Awake()
	{
		enemyView = GetComponent<EnemyView>();
	}

	public void InitMove()
	{
		_nrmTimer += Time.deltaTime;
		// nextMove is set by Move to the walk time plus normalRate, so a walk ends before the next.
		if (_nrmTimer >= enemyView.nextMove && !enemyView.isMoving)
		{
			_nrmTimer = 0f;
			enemyView.Move(Random.Range(0, enemyView.gameView.lstPosEnemy.Length));
		}
	}

	public void InitAttack()
	{
		_atTimer += Time.deltaTime;
		if (_atTimer >= enemyView.attackRate)
		{
			_atTimer = 0f;
			enemyView.SetAttack();
		}
	}
}
