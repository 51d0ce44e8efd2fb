using UnityEngine;

/// <summary>
/// A camera override for part of a level: Activated switches it on, target is what it frames.
/// While it has the game camera, the camera eases to the target at offset, or along this object's
/// CRPath once startSplineCam has run; switched off, the camera goes back to the player.
/// </summary>
public class CameraHint : MonoBehaviour
{
	public bool			RestoreNotResetCam;
	public Transform	target;
	public Vector3		offset = new Vector3(0, 0, -30);
	public float		SplineTime = 5.0f;		// seconds from the start of the path to its end

	private bool		_activated;
	private CRPath		_spline;
	private float		_splineStartTime;
	private Vector3		_view;

	public bool Activated
	{
		get { return _activated; }
		set
		{
			GameCamera gameCamera = GameManager.Instance.GameCamera;
			if (value)
			{
				_view = gameCamera.transform.position;
				gameCamera.Hint = this;
			}
			else if (gameCamera.Hint == this)
			{
				if (RestoreNotResetCam)
				{
					gameCamera.RestoreCamValues();
				}
				else
				{
					gameCamera.ResetPlayerCamera();
				}
			}
			_activated = value;
		}
	}

	/// <summary>
	/// Where the camera should be; it stays at the last view once the target is gone.
	/// </summary>
	public Vector3 View
	{
		get
		{
			if (_spline)
			{
				_view = _spline.GetPointD(Mathf.Clamp01((FTCore.Instance.Time - _splineStartTime) / SplineTime));
			}
			else if (target)
			{
				_view = target.position + offset;
			}
			return _view;
		}
	}

	public void startSplineCam()
	{
		_spline = GetComponent<CRPath>();
		_splineStartTime = FTCore.Instance.Time;
		Activated = true;
	}
}
