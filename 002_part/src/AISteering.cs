using UnityEngine;

/// <summary>
/// One steering force of a vehicle; an AIBehaviour lists the AISteering components beside it.
/// </summary>
[AddComponentMenu("AI/AISteering")]
public class AISteering : MonoBehaviour
{
}
