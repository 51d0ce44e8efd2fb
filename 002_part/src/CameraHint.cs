using UnityEngine;

/// <summary>
/// A camera override for part of a level: Activated switches it on, target is what it frames.
/// </summary>
public class CameraHint : MonoBehaviour
{
	public bool			RestoreNotResetCam;
	public Transform	target;

	private bool		_activated;

	public bool Activated
	{
		get { return _activated; }
		set { _activated = value; }
	}

	public void startSplineCam()
	{
	}
}
