using UnityEngine;

/// <summary>
/// A cell of the hero shop's level list; holds hero 2's transform pictures.
/// </summary>
public class SScrollViewCell : MonoBehaviour
{
    public Sprite[] lstSpriVegeta;
}
