/*
 * Slides every GEAnim in lstAnim, with its children, in or out in array order. An empty array does
 * nothing.
 */
using UnityEngine;

public class GeAnimBottom : MonoBehaviour
{
    [SerializeField]
    GEAnim[] lstAnim;

    public void MoveIn()
    {
        for (int i = 0; i < lstAnim.Length; i++)
        {
            lstAnim[i].MoveIn(eGUIMove.SelfAndChildren) ;
        }
    }
    public void MoveOut()
    {
        for (int i = 0; i < lstAnim.Length; i++)
        {
            lstAnim[i].MoveOut(eGUIMove.SelfAndChildren);
        }
    }
}
