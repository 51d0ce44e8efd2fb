using UnityEngine;

/// <summary>
/// Interval timer polled every frame: ShouldTick is true once each Interval seconds of Time.time.
/// The count starts at the first poll, and starts again when the timer was not polled for longer
/// than an interval (AIGroup polls it only while scared).
/// </summary>
public class AITick
{
	private float	_interval = 1.0f;
	private float	_lastTick = -1.0f;
	private float	_lastPoll = -1.0f;

	public float Interval
	{
		get { return _interval; }
		set { _interval = value; }
	}

	public bool ShouldTick()
	{
		float now = Time.time;
		if (_lastPoll < 0 || now - _lastPoll > _interval)
		{
			_lastTick = now;
		}
		_lastPoll = now;

		if (now - _lastTick < _interval)
		{
			return false;
		}
		_lastTick = now;
		return true;
	}
}
