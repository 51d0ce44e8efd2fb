using UnityEngine;

/// <summary>
/// The player fish: swims by the swim axes (faster with Boost), bites with its AttackPlayer
/// collider, loses health to hunger and hurt, and has eyes, sounds and a state machine over States.
/// </summary>
[AddComponentMenu("Derrick/ActorPlayer")]
public class ActorPlayer : Actor
{
	public enum States
	{
		Swim,
		Death,
		PreLevelComplete,
		Max
	}

	public enum SubStates
	{
		Begin,
		Running,
		End
	}

	public enum EyeStates
	{
		Normal,
		Ill,
		MegaIll,
		Closed,
		Opened,
		Evil
	}

	public float		maxHealth = 100.0f;
	public float		hungerRate = 2.0f;		// health lost a second while playing a normal level
	public float		swimSpeed = 10.0f;
	public float		boostSpeed = 20.0f;
	public float		dashSpeed = 30.0f;		// while the Attack2 bite lasts
	public float		biteTime = 0.25f;
	public float		gravity = 20.0f;		// out of the water
	public float		waterLevel = 0.0f;		// height of the water surface
	public GameObject	eyes;
	public Material[]	eyeMaterials;			// by EyeStates

	private FTControlState<States, SubStates> _controlState;
	private EyeStates	_returnEyeState = EyeStates.Normal;
	private PlayerAudio	_audioDerrick;
	private AttackPlayer _bite;
	private float		_health;
	private float		_biteEndTime;
	private bool		_dashing;
	private Vector3		_velocity;
	private float		_facing = 1.0f;
	private bool		_isUnderwater = true;
	private bool		_isInAir;

	public override bool IsPlayer
	{
		get { return true; }
	}

	public FTControlState<States, SubStates> ControlState
	{
		get { return _controlState; }
	}

	public States State
	{
		get { return _controlState.State; }
	}

	public EyeStates ReturnEyeState
	{
		get { return _returnEyeState; }
		set { _returnEyeState = value; }
	}

	public float Health
	{
		get { return _health; }
	}

	public float MaxHealth
	{
		get { return maxHealth; }
	}

	public bool IsUnderwater
	{
		get { return _isUnderwater; }
	}

	public bool IsInAir
	{
		get { return _isInAir; }
	}

	public PlayerAudio AudioDerrick
	{
		get { return _audioDerrick; }
	}

	private void Awake()
	{
		_health = maxHealth;
		_audioDerrick = GetComponent<PlayerAudio>();
		_bite = GetComponentInChildren<AttackPlayer>();
		_bite.collider.enabled = false;

		// One entry per state, in enum order, as FTControlState indexes them.
		_controlState = new FTControlState<States, SubStates>(States.Max);
		_controlState.Add(null, null, UpdateSwim, null);
		_controlState.Add(SetDeath, null, null, null);
		_controlState.Add(SetPreLevelComplete, null, UpdatePreLevelComplete, null);
	}

	private void Update()
	{
		_controlState.Update();
	}

	/// <summary>
	/// Steered while playing; out of the water it falls back in. Bites last biteTime.
	/// </summary>
	private void UpdateSwim()
	{
		GameManager gm = GameManager.Instance;
		if (!gm.Playing)
		{
			return;
		}
		InputManager input = FTCore.Instance.InputManager;

		if (_isUnderwater)
		{
			float speed = _dashing ? dashSpeed : input.GetButton(InputManager.Controls.Boost) ? boostSpeed : swimSpeed;
			// The vertical swim axis is positive downwards.
			Vector3 steer = new Vector3(input.GetAxis(InputManager.Controls.SwimHorizontal), -input.GetAxis(InputManager.Controls.SwimVertical), 0);
			if (steer.magnitude > 1)
			{
				steer = steer.normalized;
			}
			if (_dashing && steer == Vector3.zero)
			{
				steer = new Vector3(_facing, 0, 0);
			}
			_velocity = steer * speed;
		}
		else
		{
			_velocity.y -= gravity * Time.deltaTime;
		}
		if (_velocity.x != 0)
		{
			_facing = Mathf.Sign(_velocity.x);
		}
		transform.position += _velocity * Time.deltaTime;
		UpdateWater();

		if (_bite.collider.enabled && FTCore.Instance.Time > _biteEndTime)
		{
			_bite.collider.enabled = false;
			_dashing = false;
		}
		if (input.GetButtonDown(InputManager.Controls.Attack1))
		{
			Bite(Attack.AttackTypes.PlayerBasicShort, _audioDerrick.NormalBite);
		}
		else if (input.GetButtonDown(InputManager.Controls.Attack2))
		{
			// A dash; from the air it is a dive.
			Bite(_isInAir ? Attack.AttackTypes.PlayerSkyDive : Attack.AttackTypes.PlayerDashDeath, _audioDerrick.LongBite);
			_dashing = true;
		}

		if (gm.IsNormalLevel)
		{
			BumpHealth(-hungerRate * Time.deltaTime, false, false);
		}
	}

	private void Bite(Attack.AttackTypes attackType, AudioClip[] sounds)
	{
		_bite.attackType = attackType;
		_bite.collider.enabled = true;
		_biteEndTime = FTCore.Instance.Time + biteTime;
		if (sounds.Length > 0)
		{
			AudioPlayRandomVol(sounds, StatsManager.Instance.SfxLevel);
		}
	}

	private void UpdateWater()
	{
		bool underwater = transform.position.y < waterLevel;
		if (underwater != _isUnderwater)
		{
			_isUnderwater = underwater;
			_isInAir = !underwater;
			AudioPlaySingle(underwater ? _audioDerrick.SplashIn : _audioDerrick.SplashOut);
		}
	}

	private void SetDeath(System.Object data)
	{
		_invulnerable = true;
		_bite.collider.enabled = false;
		closedEyes();
		AudioPlaySingle(_audioDerrick.Death);
	}

	private void SetPreLevelComplete(System.Object data)
	{
		_invulnerable = true;
		_bite.collider.enabled = false;
	}

	/// <summary>
	/// Swims on past the finish.
	/// </summary>
	private void UpdatePreLevelComplete()
	{
		transform.position += new Vector3(_facing * swimSpeed * Time.deltaTime, 0, 0);
	}

	/// <summary>
	/// Hits to the player take its own health; it never dies as a target, but by its state.
	/// </summary>
	public override bool InflictDamage(Attack attack, Target target, float damage)
	{
		BumpHealth(-damage, true, false);
		return false;
	}

	/// <summary>
	/// Adds (or with a negative amount takes) health, kept within 0..MaxHealth; hurt shows on the
	/// HUD, eaten gives a burp. At zero the player dies.
	/// </summary>
	public void BumpHealth(float amount, bool hurt, bool eaten)
	{
		if (State == States.Death || (hurt && GameManager.Instance.LevelSettings.DebugInfiniteHealth))
		{
			return;
		}
		_health = Mathf.Clamp(_health + amount, 0, maxHealth);
		if (hurt)
		{
			AudioPlaySingle(_audioDerrick.Hurt);
			HudManager.Instance.ShowHurtMessage();
			HudManager.Instance.HideHurtMessageWithDelay();
			if (GameManager.Instance.IsDisasterLevel)
			{
				// no health bar there, whose value HideHurtMessage waits for
				HudManager.Instance.Invoke("HideAlertMessage", 1.0f);
			}
			GameManager.Instance.GameCamera.ShakeCam(1, 10);
		}
		if (eaten)
		{
			AudioPlaySingle(_audioDerrick.Burp);
		}
		if (_health <= 0)
		{
			_controlState.Set(States.Death);
		}
	}

	public void ProcessPickup(StatsMessage.HealthPickup pickup)
	{
	}

	/// <summary>
	/// Damage the player takes back from a target its attack does not work on.
	/// </summary>
	public void InflictReflectedDamage(Target target, float damage)
	{
		BumpHealth(-damage, true, false);
	}

	public void closedEyes()
	{
		SetEyes(EyeStates.Closed);
	}

	public void megaIllEyes()
	{
		SetEyes(EyeStates.MegaIll);
	}

	public void illEyes()
	{
		SetEyes(EyeStates.Ill);
	}

	public void normalEyes()
	{
		SetEyes(EyeStates.Normal);
	}

	private void SetEyes(EyeStates eyeState)
	{
		eyes.renderer.sharedMaterial = eyeMaterials[(int)eyeState];
	}

	public void AudioPlaySingle(AudioClip clip)
	{
		Play(clip, StatsManager.Instance.SfxLevel, false);
	}

	public void AudioPlaySingleVolLoop(AudioClip clip)
	{
		Play(clip, StatsManager.Instance.SfxLevel, true);
	}

	/// <summary>
	/// Plays one of clips at random; the source is handed back so the caller can set its pitch.
	/// </summary>
	public AudioSource AudioPlayRandomVol(AudioClip[] clips, float volume)
	{
		AudioMessage msg = Play(clips[Random.Range(0, clips.Length)], volume, false);
		return msg != null ? msg.SoundSource : null;
	}

	// Sounds play at the camera, where the listener is, like HudManager's.
	private AudioMessage Play(AudioClip clip, float volume, bool loop)
	{
		return GameManager.Instance.AudioManager.Play(clip, GameManager.Instance.GameCamera.transform.position, volume, 1, loop);
	}
}
