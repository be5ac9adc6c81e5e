using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Title banner chosen by idTitle. 0 is the start, with a clear backdrop; after 2 s it closes
/// itself, sets isStartGaming and starts the wave-1 enemies. 1 is win and 2 is lose, both on a
/// backdrop at alpha 183 with their animation playing. Close hides all three banners.
/// </summary>
public class FormTitle : FormBase {
	public Animator m_TitleStart;
	public Animator m_TitleLose;
	public Animator m_TitleWin;
	public GameView _gameView;
	public GameManager _gameManager;
	public Image img_nen;
	public int idTitle;

	public override void Open() {
		base.Open();
		switch(idTitle) {
		case 0:
			img_nen.color = new Color32 (0, 0, 0, 0);
			StartCoroutine (StartInit (2f));
			break;
		case 1:
			img_nen.color = new Color32 (0, 0, 0, 183);
			m_TitleWin.gameObject.SetActive (true);
			m_TitleWin.Play ("movewin");
			break;
		case 2:
			img_nen.color = new Color32 (0, 0, 0, 183);
			m_TitleLose.gameObject.SetActive (true);
			m_TitleLose.Play ("aniLose");
			break;
		}
	}

	IEnumerator StartInit(float t) {
		yield return new WaitForSeconds (t);
		_gameManager.formTitle.Close ();
		_gameManager.isStartGaming = true;
		// Every child of obj_LstEnemy needs an EnemyView, and the wave-1 children also need an
		// AIStates.
		for (int i = 0; i < _gameView.obj_LstEnemy.transform.childCount; i++) {
			if (_gameView.obj_LstEnemy.transform.GetChild (i).GetComponent<EnemyView> ().Wave == 1) {
				_gameView.obj_LstEnemy.transform.GetChild (i).GetComponent<AIStates> ().InitMove ();
			}
		}
	}

	public override void Close () {
		m_TitleStart.gameObject.SetActive (false);
		m_TitleWin.gameObject.SetActive(false);
		m_TitleLose.gameObject.SetActive(false);
		base.Close ();
	}
}
