/*
 * Slides the hero shop in and out. On entry it turns off raycasts on the tab form and starts a
 * coroutine that turns them back on after one second, while the scroll view, the play and sale
 * buttons and every lstGE element move in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GEAnimShopHeroes : MonoBehaviour
{
    [Header("LEFT ANIM")]
    [Space(10)]
    [SerializeField]
    private GEAnim m_srollviewAnim;

    [Header("BOTTOM ANIM")]
    [Space(10)]
    [SerializeField]
    private GEAnim m_btnPlay;
    [SerializeField]
    private GEAnim m_btnSale;

    [Header("RIGHT ANIM")]
    [SerializeField]
    private GEAnim[] lstGE;
    public bool doneMoveAnim;

    public void MoveIn()
    {
        UIManager.instance.formTab.cgForm.blocksRaycasts = false;
        StartCoroutine(DelayEnableTab(1f));
        m_btnPlay.MoveIn(eGUIMove.Self);
        m_btnSale.MoveIn(eGUIMove.SelfAndChildren);
        m_srollviewAnim.MoveIn(eGUIMove.SelfAndChildren);
        for (int i = 0; i < lstGE.Length; i++)
        {
            lstGE[i].MoveIn(eGUIMove.SelfAndChildren);
        }
    }
    /// <summary>
    /// Turns tab input back on after the given number of seconds. If this object is deactivated
    /// before then, Unity stops the coroutine and the tab form stays blocked.
    /// </summary>
    IEnumerator DelayEnableTab(float time)
    {
        yield return new WaitForSeconds(time);
        UIManager.instance.formTab.cgForm.blocksRaycasts = true;
    }
    public void MoveOUt()
    {
        m_btnSale.MoveOut(eGUIMove.SelfAndChildren);
        m_btnPlay.MoveOut(eGUIMove.Self);
        m_srollviewAnim.MoveOut(eGUIMove.SelfAndChildren);
        // On exit the lstGE elements move with Self, while MoveIn moves them with SelfAndChildren.
        for (int i = 0; i < lstGE.Length; i++)
        {
            lstGE[i].MoveOut(eGUIMove.Self); ;
        }
    }

}
