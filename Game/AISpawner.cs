using UnityEngine;

/// <summary>
/// Wakes the AIGroup beside it while the player is within wakeDistance, and lets it sleep (and
/// despawn) once the player has left.
/// </summary>
[AddComponentMenu("AI/AISpawner")]
public class AISpawner : MonoBehaviour
{
	public float wakeDistance = 60.0f;

	private AIGroup	_group;
	private bool	_awake;

	private void Awake()
	{
		_group = GetComponent<AIGroup>();
	}

	private void Update()
	{
		if (!GameManager.Instance || !GameManager.Instance.Player)
		{
			return;
		}

		bool near = Vector3.Distance(transform.position, GameManager.Instance.Player.transform.position) < wakeDistance;
		if (near != _awake)
		{
			_awake = near;
			if (near)
			{
				_group.OnGroupAwaken();
			}
			else
			{
				_group.OnGroupSleep();
			}
		}
	}
}
