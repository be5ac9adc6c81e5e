/*
 * Slides the home screen's elements in or out in one call; the Inspector headers group them by
 * screen edge. The hero image, the mode scroll list and the settings group move with their
 * children. The mode arrows, the logo and all nine right and bottom elements use Self. MoveOut
 * mirrors MoveIn element for element with the same eGUIMove choice, so a new element has to be
 * added to both methods.
 */
using UnityEngine;

public class GEAnimHome : MonoBehaviour
{
    [Header("LEFT ANIM")]
    [Space(10)]
    [SerializeField]
    private GEAnim img_Heroes;
    [SerializeField]
    private GEAnim scrollSelectMode;
    [SerializeField]
    private GEAnim btnNextMode;
    [SerializeField]
    private GEAnim btnPreMode;
    [Header("TOP ANIM")]
    [Space(10)]
    [SerializeField]
    private GEAnim img_Logo;
    [SerializeField]
    private GEAnim setting;

    [Header("RIGHT ANIM")]
    [SerializeField]
    private GEAnim btnPlay;
    [SerializeField]
    private GEAnim btnCoins;
    [SerializeField]
    private GEAnim btnFreeCoin;
    [SerializeField]
    private GEAnim btnShop;

    [Header("BOTTOM ANIM")]
    [Space(10)]
    [SerializeField]
    private GEAnim btnAchie;
    [SerializeField]
    private GEAnim btnMoreGame;
    [SerializeField]
    private GEAnim spinWheel;
    [SerializeField]
    private GEAnim btnLB;
    [SerializeField]
    private GEAnim btnVip;

    /// <summary>
    /// Starts the move on all fifteen elements, so every one of them must be assigned.
    /// </summary>
    public void MoveIn()
    {
        img_Heroes.MoveIn(eGUIMove.SelfAndChildren);
        scrollSelectMode.MoveIn(eGUIMove.SelfAndChildren);
        btnNextMode.MoveIn(eGUIMove.Self);
        btnPreMode.MoveIn(eGUIMove.Self);
        img_Logo.MoveIn(eGUIMove.Self);
        setting.MoveIn(eGUIMove.SelfAndChildren);
        btnPlay.MoveIn(eGUIMove.Self);
        btnCoins.MoveIn(eGUIMove.Self);
        btnFreeCoin.MoveIn(eGUIMove.Self);
        btnShop.MoveIn(eGUIMove.Self);
        btnAchie.MoveIn(eGUIMove.Self);
        btnMoreGame.MoveIn(eGUIMove.Self);
        spinWheel.MoveIn(eGUIMove.Self);
        btnLB.MoveIn(eGUIMove.Self);
        btnVip.MoveIn(eGUIMove.Self);
    }
    /// <summary>
    /// Same fifteen elements and eGUIMove choices as MoveIn, in the same order.
    /// </summary>
    public void MoveOut()
    {
        img_Heroes.MoveOut(eGUIMove.SelfAndChildren);
        scrollSelectMode.MoveOut(eGUIMove.SelfAndChildren);
        btnNextMode.MoveOut(eGUIMove.Self);
        btnPreMode.MoveOut(eGUIMove.Self);
        img_Logo.MoveOut(eGUIMove.Self);
        setting.MoveOut(eGUIMove.SelfAndChildren);
        btnPlay.MoveOut(eGUIMove.Self);
        btnCoins.MoveOut(eGUIMove.Self);
        btnFreeCoin.MoveOut(eGUIMove.Self);
        btnShop.MoveOut(eGUIMove.Self);
        btnAchie.MoveOut(eGUIMove.Self);
        btnMoreGame.MoveOut(eGUIMove.Self);
        spinWheel.MoveOut(eGUIMove.Self);
        btnLB.MoveOut(eGUIMove.Self);
        btnVip.MoveOut(eGUIMove.Self);
    }

}
