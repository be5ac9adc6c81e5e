/*
 * Holds one chapter's level state and writes each property set straight through to PlayerPrefs.
 * The opened-level and fought keys append the current Chapter, so Chapter must be set before those
 * properties. Setting Chapter or LevelSelected overwrites a single global key.
 */
using UnityEngine;

using System.Collections.Generic;
using Core.Util;
using LitJson;
namespace DragonWarrior2.LevelManager 

{
	public class Level{
		public int _levelOpened;
		public bool _isFighted;
		public int _levelSelected;
		public int _chapter;

		public int countEnemyInLevel;
		/// <summary>
		/// LoadDataBoss fills this list in the order of the level's idBoss array.
		/// </summary>
		public List<int> lstidEnemy = new List<int> ();

		public int LevelOpened
		{
			get { return _levelOpened;}
			set { 
				_levelOpened=value;
				PlayerPrefs.SetInt ("chapterlvopened"+Chapter, _levelOpened);
			}
		}

		public bool isFighted {
			get { return _isFighted; }
			set { 
				_isFighted = value;
				PlayerPrefs.SetString ("levelIsfighted" + Chapter, _isFighted.ToString());
			}
		}

		public int LevelSelected
		{
			get { return _levelSelected;}
			set { 
				_levelSelected=value;
				PlayerPrefs.SetInt(UIConstant.GlobalData.levelCurrent,_levelSelected);
			}
		}

		public int goldGift { get; set;}

		public int Chapter
		{
			get { return _chapter;}
			set { 
				_chapter=value;
				PlayerPrefs.SetInt(UIConstant.GlobalData.chapterCurrent,_chapter);
			}
		}
	}
}
