/*
 * Slides the free-coin screen in or out by giving the same GEAnim move to seven elements, each
 * with its children: the home button, the form title and five action buttons. MoveIn and MoveOut
 * act on the same seven, so each of those references must be assigned in the Inspector.
 */
using UnityEngine;

public class GEAnimFreeCoin : MonoBehaviour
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
    private GEAnim btnRate;
    [SerializeField]
    private GEAnim btnLike;
    [SerializeField]
    private GEAnim btnWatch;
    [SerializeField]
    private GEAnim btnSpin;
    [SerializeField]
    private GEAnim btnWatch2;

    public void MoveIn()
    {
        btnHome.MoveIn(eGUIMove.SelfAndChildren);
        formName.MoveIn(eGUIMove.SelfAndChildren);
          btnRate.MoveIn(eGUIMove.SelfAndChildren);
           btnLike.MoveIn(eGUIMove.SelfAndChildren);
           btnWatch.MoveIn(eGUIMove.SelfAndChildren);
           btnSpin.MoveIn(eGUIMove.SelfAndChildren);
           btnWatch2.MoveIn(eGUIMove.SelfAndChildren);

    }
    /// <summary>
    /// Reverses MoveIn on the same seven elements, using the same SelfAndChildren choice for each.
    /// </summary>
    public void MoveOut()
    {
        btnHome.MoveOut(eGUIMove.SelfAndChildren);
        formName.MoveOut(eGUIMove.SelfAndChildren);

           btnRate.MoveOut(eGUIMove.SelfAndChildren);
           btnLike.MoveOut(eGUIMove.SelfAndChildren);
          btnWatch.MoveOut(eGUIMove.SelfAndChildren);
          btnSpin.MoveOut(eGUIMove.SelfAndChildren);
          btnWatch2.MoveOut(eGUIMove.SelfAndChildren);


    }

}
