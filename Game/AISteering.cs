using UnityEngine;

/// <summary>
/// One steering force of a vehicle; an AIBehaviour lists the AISteering components beside it and
/// the vehicle adds up their forces, each times its weight.
/// </summary>
[AddComponentMenu("AI/AISteering")]
public class AISteering : MonoBehaviour
{
	public enum Types
	{
		Wander,		// on its way, turning a little at random
		Seek,		// toward the vehicle's BehaviourTarget
		Flee,		// away from the player
		Path,		// along the vehicle's path
		Contain		// back into the group's SteeringBox
	}

	public Types	type;
	public float	weight = 1.0f;

	/// <summary>
	/// The direction this steering pulls the vehicle in, at most unit length.
	/// </summary>
	public Vector3 GetForce(AIVehicle vehicle)
	{
		Vector3 position = vehicle.transform.position;
		Vector3 force = Vector3.zero;

		switch (type)
		{
		case Types.Wander:
			force = vehicle.rigidbody.velocity.normalized + (Vector3)Random.insideUnitCircle;
			break;
		case Types.Seek:
			if (vehicle.BehaviourTarget)
			{
				force = vehicle.BehaviourTarget.position - position;
			}
			break;
		case Types.Flee:
			force = position - GameManager.Instance.Player.transform.position;
			break;
		case Types.Path:
			if (vehicle.path)
			{
				force = vehicle.PathPoint - position;
			}
			break;
		case Types.Contain:
			BoxCollider box = vehicle.AIGroup.SteeringBox;
			if (box)
			{
				Bounds bounds = box.bounds;
				force = Vector3.Max(bounds.min, Vector3.Min(bounds.max, position)) - position;
			}
			break;
		}

		force.z = 0;
		return force.sqrMagnitude > 1 ? force.normalized : force;
	}
}
