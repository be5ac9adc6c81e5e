using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero on the hero shop's character panel: its animations, picture and effects.
/// </summary>
public class lookattest : MonoBehaviour
{
    public SkeletonGraphic skeletonAnim;
    public SkeletonGraphic skeletonAnim_2;
    public Image avt;
    public GameObject Effect;
    public GameObject effect2;
}
