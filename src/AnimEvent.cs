/*
 * Handlers that an Animator calls as animation events. EndStartAnim closes the title form, marks
 * the game as started and starts movement for every enemy child whose Wave is 1. The other
 * handlers reset an animation state, hide this object or play its audio. Awake caches the
 * GameManager and GameView singletons, so both must be set before it runs.
 */
using Core.Model;
using UnityEngine;

public class AnimEvent : MonoBehaviour
{
    private GameManager _gameManager;
    private GameView _gameView; 

    private void Awake()
    {
        if (_gameManager == null)
        {
            _gameManager = GameManager.instance;
        }

        if (_gameView == null)
        {
            _gameView = GameView.instance;
        }
    }

    public void EndStartAnim()
    {
        _gameManager.formTitle.Close();
        GetComponent<Animator>().Play("IdleTitle");
        _gameManager.isStartGaming = true;

        for (int i = 0; i < _gameView.obj_LstEnemy.transform.childCount; i++)
        {
            var enL = _gameView.obj_LstEnemy.transform.GetChild(i);
            if (enL.GetComponent<EnemyView>().Wave == 1)
            {
                enL.GetComponent<AIStates>().InitMove();
            }
        }
    }

    public void EndScaleHitCombo()
    {
        GetComponent<Animator>().Play("hitdefault");
    }

    public void EndDecGold()
    {
        GetComponent<Animator>().Play("DecGoldDefault");
        gameObject.SetActive(false);
    }

    public void VoiceStart()
    {
        SoundManager.PlaySound(GetComponent<AudioSource>());
    }
}
