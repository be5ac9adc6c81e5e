// Stand-in for GUI Animator's eGUIMove (not the real plug-in): what a move animates.
public enum eGUIMove
{
    Self,
    SelfAndChildren
}
