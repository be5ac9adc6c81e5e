/*
 * LevelChangeEventArgs carries the old and new level and chapter. LevelFactory builds Level
 * objects from the JSON config and PlayerPrefs, mapping a hero id to a chapter through SetChapter,
 * which must run before the Level's Chapter is set.
 */
using UnityEngine;

using System;
using DragonWarrior2.LevelManager;

using Core.Util;
using LitJson;

/*------------------------------
 * Event arguments for when the level is changed.
 * You can extend this to pass more info...
 * 
 * Example: Star multipliers, Item bonuses, etc...
 * 
 * ------------------------------- */
public class LevelChangeEventArgs : EventArgs {
	public LevelChangeEventArgs (int newLevel, int oldLevel, int newChapter, int oldChapter) {
		NewLevel = newLevel;
		OldLevel = oldLevel;
		NewChapter = newChapter;
		OldChapter = oldChapter;
	}

	public int NewLevel { get; private set;}
	public int OldLevel { get; private set;}
	public int NewChapter { get; private set;}
	public int OldChapter { get; private set;}
}

public class LevelFactory
{

	int idChapter;
	public Level LoadLevelData(JsonData jsonvalue, int idHero)
	{
		Level lv = new Level();
		SetChapter (idHero);
		lv.Chapter = idChapter;
		// The saved value is written back through the LevelOpened setter. The chapter's JSON
		// openAll value is the default when nothing is saved.
		lv.LevelOpened = PlayerPrefs.GetInt("chapterlvopened"+idChapter, Utils.GetInt(jsonvalue["data"]["chapter"][idChapter]["openAll"].ToString()));

		return lv;
		
	}

	public Level SaveLevelSelected(int idHero,int levelSelected)
	{
		SetChapter (idHero);
		// The initializer sets Chapter before LevelSelected, and both setters write global
		// PlayerPrefs keys.
		Level lv = new Level ()
		{
			Chapter= idChapter,
			LevelSelected = levelSelected
		};
		return lv;
	}

	/// <summary>
	/// Takes the chapter directly rather than a hero id. An idBoss array with 3 entries gives
	/// countEnemyInLevel 3 and three ids in lstidEnemy. The returned Level's Chapter stays 0.
	/// </summary>
	public Level LoadDataBoss(JsonData jsonvalue, int indexLevel, int idChapter)
	{
		Level lv = new Level ();
		JsonData level = jsonvalue ["data"] ["chapter"][idChapter]["level"][indexLevel];
		int countEnemy = level ["idBoss"].Count;


		lv.countEnemyInLevel = countEnemy;
		lv.LevelSelected = indexLevel;

		for (int i = 0; i < countEnemy; i++) {
			int idEnemy = Utils.GetInt (level ["idBoss"] [i] ["idEnemy"].ToString ());

			lv.lstidEnemy.Add (idEnemy);

		}

		return lv;
	}

	/// <summary>
	/// Hero ids 1 to 4 map to chapters 0 to 3. Id 0 or any other value leaves idChapter at its
	/// previous value, which is 0 on a fresh factory.
	/// </summary>
	public void SetChapter(int idHero) {
		switch(idHero) {
		case 0:
			break;
		case 1:
			idChapter = 0;
			break;
		case 2:
			idChapter = 1;
			break;
		case 3:
			idChapter = 2;
			break;
		case 4:
			idChapter = 3;
			break;
		}
	}
}
