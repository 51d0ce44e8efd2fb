/*
 * Holds this object's x at the target's x plus offsetX each frame, leaving y and z; the target
 * defaults to the player.
 */
using UnityEngine;

public class TrackRelativeTo : MonoBehaviour
{
	public GameObject target;

	public float offsetX;
	
	private Transform _transform;
	private Transform _targetTransform;
	private TextureTicker _textureTicker;
	private bool _hasWinked;
	
	private void Awake()
	{
		_transform = transform;
		_hasWinked = false;
	}
	
	private void Start()
	{
		if(!target)
		{
			target = GameManager.Instance.Player.gameObject;
		}
		_textureTicker = GetComponent<TextureTicker>();

		_targetTransform = target.transform;
	}

	private void Update()
	{
		Vector3 pos = _transform.position;
		pos.x = _targetTransform.position.x + offsetX;

		_transform.position = pos;

		if(_textureTicker != null)
		{
			if(!GameManager.Instance.Player.IsUnderwater)
			{
				// Plays the ticker once per surfacing; going underwater re-arms it.
				if(!_hasWinked)
				{
					_textureTicker.PlayTicker();
					_hasWinked = true;
				}
			}
			else
			{
				_hasWinked = false;
			}
		}
	}
}
