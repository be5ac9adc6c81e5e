/*
 * Slides the lucky wheel, with its children, in or out through its single GEAnim reference.
 */
using UnityEngine;

public class GEAnimSpin : MonoBehaviour
{

    [SerializeField]
    private GEAnim luckywheel;
   
    public void MoveIn()
    {
        luckywheel.MoveIn(eGUIMove.SelfAndChildren);
    }
    public void MoveOut()
    {
        
        luckywheel.MoveOut(eGUIMove.SelfAndChildren);
    }


}
