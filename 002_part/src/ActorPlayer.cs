using UnityEngine;

/// <summary>
/// The player fish: health, eyes, sounds, and a state machine over States.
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

	private FTControlState<States, SubStates> _controlState;
	private EyeStates	_returnEyeState = EyeStates.Normal;
	private PlayerAudio	_audioDerrick;
	private float		_health;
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

		// One entry per state, in enum order, as FTControlState indexes them.
		_controlState = new FTControlState<States, SubStates>(States.Max);
		for (int i = 0; i < (int)States.Max; i++)
		{
			_controlState.Add(null, null, null, null);
		}
	}

	/// <summary>
	/// Adds (or with a negative amount takes) health, kept within 0..MaxHealth.
	/// </summary>
	public void BumpHealth(float amount, bool hurt, bool eaten)
	{
		_health = Mathf.Clamp(_health + amount, 0, maxHealth);
	}

	public void ProcessPickup(StatsMessage.HealthPickup pickup)
	{
	}

	/// <summary>
	/// Damage the player takes back from a target its attack does not work on.
	/// </summary>
	public void InflictReflectedDamage(Target target, float damage)
	{
		_health = Mathf.Max(_health - damage, 0);
	}

	public void closedEyes()
	{
	}

	public void megaIllEyes()
	{
	}

	public void illEyes()
	{
	}

	public void normalEyes()
	{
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
