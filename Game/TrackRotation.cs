/*
 * Each frame, copies RotationToTrack's rotation and position onto this object when one is
 * assigned.
 */
using UnityEngine;

[AddComponentMenu("Derrick/TrackRotation")]
public class TrackRotation : MonoBehaviour
{
	public Transform RotationToTrack;
	
	void Update()
	{
		if(RotationToTrack != null)
		{
			transform.rotation = RotationToTrack.rotation;
			transform.position = RotationToTrack.position;
		}
	}
}
