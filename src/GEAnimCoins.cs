/*
 * Slides the coins screen's home button, together with its children, in or out through its GEAnim.
 */
using UnityEngine;

public class GEAnimCoins : MonoBehaviour
{
    [Header("TOP AMIN")]
    [SerializeField]
    private GEAnim txtGold;
    [SerializeField]
    private GEAnim imgGold;
    [SerializeField]
    private GEAnim btnHome;
    [SerializeField]
    private GEAnim formName; // ten cua vip , free coin , shop , spin

    [Header("BOTTOM AMIN")]
    [SerializeField]
    private GEAnim scroll;

    /// <summary>
    /// Needs btnHome assigned in the Inspector; MoveOut reverses this on the same element.
    /// </summary>
    public void MoveIn()
    {
        btnHome.MoveIn(eGUIMove.SelfAndChildren);

    }
    public void MoveOut()
    {
        btnHome.MoveOut(eGUIMove.SelfAndChildren);
    }

}
