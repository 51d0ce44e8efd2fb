using UnityEngine;
using System.Collections.Generic;

/// Meta-node that determines how the output of connected AISteering
/// nodes are combined before applying the result to the vehicle.
/// @ingroup AI_Core
[AddComponentMenu("AI/AIBehaviour")]
public class AIBehaviour : MonoBehaviour
{
    public string notes = "<behaviour notes go here>";
    public float acceleration;
    public float accelerationVariation = 0.1f;

    /// <summary>
    /// A new list is built on every call, so changes to it do not affect the components.
    /// </summary>
    public List<AISteering> Steerings
    {
        get
        {
            return new List<AISteering>(GetComponents<AISteering>());
        }
    }
}
