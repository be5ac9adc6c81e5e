using System.Collections.Generic;

/// <summary>
/// The level being fought, from "leveldata" (GameView.CreateLevel).
/// </summary>
public class LevelData
{
	public int idLevel;
	public int soBoss;
	public int firstMatchBonus;
	public int maxWave;
	public List<Enemy> lstEnemy = new List<Enemy>();
}
