using UnityEngine;

/// <summary>
/// Has no members; GameManager only holds it.
/// </summary>
public class PetController : MonoBehaviour
{
	

}
