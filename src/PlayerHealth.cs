/*
 * Plain holder of maximum and current health; the setters store any value without clamping or
 * checks.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	private int _healthMax;
	private int _currentHealth;

	public int HealthMax {
		get { return _healthMax; }
		set { _healthMax = value; }
	}

	public int HealthCurrent {
		get { return _currentHealth; }
		set { _currentHealth = value; }
	}
}
