using UnityEngine;

/// <summary>
/// The mine fish of the disaster levels. The level that spawns it (ContainerDisaster or
/// NuclearComplex) wires in its counter, follower and camera hint, and judges where it goes off.
/// The player's first push lights the fuse: the counter counts down on the mine, the follow hint
/// turns the camera to it, and at zero it explodes.
/// </summary>
[AddComponentMenu("Derrick/ActorMineFish")]
public class ActorMineFish : Actor
{
	private const float RESPAWN_FX_TIME = 1.0f;

	public ContainerDisaster	containerDisaster;
	public NuclearComplex		nuclearComplex;
	public GameObject			counterObject;
	public SpriteText			counterText;
	public GameObject			minefishFollower;
	public GameObject			followHint;
	public GameObject			respawnEffect;
	public GameObject			explosion;
	public int					range;					// each step adds a push's strength, for farther targets
	public float				fuseTime = 4.0f;		// seconds from the first push to the blast
	public float				pushForce = 7.5f;		// impulse of each push by the player

	private bool				_lit;
	private float				_blastTime;

	protected override void Start()
	{
		base.Start();
		resetCounter();
	}

	void Update()
	{
		counterObject.transform.position = transform.position;
		minefishFollower.transform.position = transform.position;
		if (!_lit)
		{
			return;
		}
		float left = _blastTime - FTCore.Instance.Time;
		counterText.Text = Mathf.CeilToInt(Mathf.Max(left, 0)).ToString();
		if (left <= 0)
		{
			Explode();
		}
	}

	/// <summary>
	/// The player's body knocks the mine away from it; the first push lights the fuse.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (Destroyed || !other.GetComponent<ActorPlayer>())
		{
			return;
		}
		rigidbody.AddForce((transform.position - other.transform.position).normalized * pushForce * (1 + range), ForceMode.Impulse);
		if (!_lit)
		{
			_lit = true;
			_blastTime = FTCore.Instance.Time + fuseTime;
			followHint.GetComponent<CameraHint>().Activated = true;
		}
	}

	/// <summary>
	/// The blast, then the level judges where it went off; the mine dies with the points the level
	/// gave it, unless the level has killed it already.
	/// </summary>
	private void Explode()
	{
		_lit = false;
		Instantiate(explosion, transform.position, Quaternion.identity);
		if (containerDisaster)
		{
			containerDisaster.PlayExplosionSound();
			containerDisaster.CheckSuccess(this);
		}
		else
		{
			nuclearComplex.CheckSuccess(this);
		}
		if (!Destroyed)
		{
			OnDeath(null);
		}
	}

	public void RespawnFx(Vector3 position)
	{
		if (respawnEffect)
		{
			Destroy(Instantiate(respawnEffect, position, Quaternion.identity), RESPAWN_FX_TIME);
		}
	}

	/// <summary>
	/// The counter back to the full fuse.
	/// </summary>
	public void resetCounter()
	{
		counterText.Text = Mathf.CeilToInt(fuseTime).ToString();
	}
}
