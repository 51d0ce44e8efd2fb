using UnityEngine;

/// <summary>
/// The level camera, reached through GameManager.Instance.GameCamera: in Player mode it follows
/// the player at its offset, in Hint mode the view of a CameraHint, and it can shake.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public enum Modes
	{
		Player,
		Hint,
	}

	public Vector3	offset = new Vector3(0, 0, -30);
	public float	followTime = 0.3f;			// seconds to close most of the gap to the player

	private Modes	_mode = Modes.Player;
	private CameraHint	_hint;
	private Vector3	_offset;
	private Vector3	_position;
	private float	_shakeEndTime;
	private float	_shakeMagnitude;
	private float	_shakeFrequency;

	public Modes Mode
	{
		get { return _mode; }
		set { _mode = value; }
	}

	/// <summary>
	/// The hint the camera follows; setting one switches to Hint mode, until the mode is set back.
	/// </summary>
	public CameraHint Hint
	{
		get { return _mode == Modes.Hint ? _hint : null; }
		set
		{
			_hint = value;
			Mode = Modes.Hint;
		}
	}

	private void Awake()
	{
		_offset = offset;
		_position = transform.position;
	}

	private void LateUpdate()
	{
		if (_mode == Modes.Player)
		{
			_position = Vector3.Lerp(_position, GameManager.Instance.Player.transform.position + _offset, Time.deltaTime / followTime);
		}
		else if (_mode == Modes.Hint)
		{
			_position = Vector3.Lerp(_position, _hint.View, Time.deltaTime / followTime);
		}
		transform.position = _position;
		if (Time.time < _shakeEndTime)
		{
			transform.position += SmoothRandom.GetVector3(_shakeFrequency) * _shakeMagnitude;
		}
	}

	/// <summary>
	/// Half a second of noise, magnitude units wide.
	/// </summary>
	public void ShakeCam(int magnitude, float frequency)
	{
		_shakeMagnitude = magnitude;
		_shakeFrequency = frequency;
		_shakeEndTime = Time.time + 0.5f;
	}

	/// <summary>
	/// Back to the player camera's own values, easing there.
	/// </summary>
	public void RestoreCamValues()
	{
		Mode = Modes.Player;
		_offset = offset;
	}

	/// <summary>
	/// Back to the player camera, straight onto the player.
	/// </summary>
	public void ResetPlayerCamera()
	{
		RestoreCamValues();
		_position = GameManager.Instance.Player.transform.position + _offset;
	}
}
