using UnityEngine;

/// <summary>
/// The level camera, reached through GameManager.Instance.GameCamera.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public enum Modes
	{
		Player,
	}

	private Modes	_mode = Modes.Player;

	public Modes Mode
	{
		get { return _mode; }
		set { _mode = value; }
	}

	public void ShakeCam(int magnitude, float frequency)
	{
	}

	public void RestoreCamValues()
	{
	}

	public void ResetPlayerCamera()
	{
		Mode = Modes.Player;
	}
}
