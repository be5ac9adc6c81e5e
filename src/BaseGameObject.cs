using UnityEngine;

/// <summary>
/// Common base of the game's buttons, popups and forms.
/// </summary>
public class BaseGameObject : MonoBehaviour
{
}
