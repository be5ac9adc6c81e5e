using UnityEngine;

/// <summary>
/// Has no members; GameView only holds it.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
	

}
