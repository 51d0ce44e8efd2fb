using UnityEngine;

/// <summary>
/// Points a camera hint at an enemy that has been hit or destroyed.
/// </summary>
[System.Serializable]
public class EnemyDeathCam
{
	public CameraHint cameraHint;

	public void startCam(Transform target)
	{
		if (cameraHint != null)
		{
			cameraHint.target = target;
			cameraHint.Activated = true;
		}
	}
}
