/*
 * Runs a three-stage dome-bombing level. The intro starts the underwater ambience and raises
 * PlayerEnterWater. CheckSuccess then judges each mine fish against an x window that moves with
 * DomeDestructionState. A hit passes the active fish to the matching NuclearStation, which calls
 * back StartTryAgainDelay, StartTryAgainBombDelay or StartEndCountdown. Update respawns a bigger
 * fish once the retry deadline passes. After StartEndCountdown, Update moves the game to the next
 * level when AnimationInTime runs out.
 */
using UnityEngine;

public class NuclearComplex : MonoBehaviour
{
	public enum DisasterState
	{
		IntroBegin,
		Normal,
		NuclearExplosion,
		AnimationIn,
		AnimationPlaying,
		Exiting,
	}
	
	public enum DomeDestruction
	{
		None,
		Dome1,
		Dome2,
		Dome3,
		
		Max,
	}
	
	public GameObject AnimationHolder;
	private float _disasterAniDuration = 0f;
	
	/// <summary>
	/// Start sets IntroBegin, so the intro branch still runs on the first frame.
	/// </summary>
	private DisasterState _state = DisasterState.Normal;
	
	private float _endSceneTime;
	public float AnimationInTime = 4f;
	
	private DerrickAni _disasterAni;
	
	public GameObject mfCounterObject;
	public SpriteText mfCounterText;
	public GameObject mfMinefishFollower;
	public GameObject mfFollowHint;
	public CameraHint EndCameraHint;
	
	public GameObject OriginalMineFish;
	public GameObject MinefishRespawn;
	public float RetryTime = 1f;
	public float BombRetryTime = 2.5f;
	private float _retryTime;
	private bool _timeToRetry;
	private Vector3 _mineFishPosition;
	/// <summary>
	/// Starts as the original fish and is replaced on each respawn; MineSuccess bombs with this
	/// object, not the fish it is given.
	/// </summary>
	private GameObject _activeMineFish;
	
	public NuclearStation DomeOne;
	public NuclearStation DomeTwo;
	public NuclearStation DomeThree;
	
	public AudioClip ExplosionSounds;
	
	private float _endTime;
	public float EndTimeOut = 5f;
	
	/// <summary>
	/// Set by NuclearStation when a dome falls. It chooses the target window, the size of the
	/// respawned fish and which station is bombed next.
	/// </summary>
	public DomeDestruction DomeDestructionState = DomeDestruction.None;
	
	public GameObject Pollutions;
	
	void Start()
	{
		_state = DisasterState.IntroBegin;
		_mineFishPosition = OriginalMineFish.transform.position;
		_activeMineFish = OriginalMineFish;
	}
	
	void Update()
	{
		if(_state == DisasterState.IntroBegin)
		{
			GameManager.Instance.Player.AudioPlaySingleVolLoop(GameManager.Instance.Player.AudioDerrick.UnderWaterAmbience);
			// The player starts in the water here, so play begins at once.
			Messenger.Invoke("PlayerEnterWater");
			_state = DisasterState.Normal;
		}
		else if (_state == DisasterState.NuclearExplosion)
		{
			if (FTCore.Instance.Time > _endSceneTime)
			{
				GameManager.Instance.State = GameManager.States.NextLevel;
				_state = DisasterState.Exiting;
			}
		}
		else if (_state == DisasterState.Normal)
		{
			if(FTCore.Instance.Time > _retryTime && _timeToRetry)
			{				
				tryAgain();
				_timeToRetry = false;
			}
		}
	}
	
	public void CheckSuccess(ActorMineFish mineFish)
	{
		
		// Applies a force toward negative x on every check, whatever the outcome.
		GameManager.Instance.Player.rigidbody.AddForce(new Vector3(-200,0,0));
		
		int xMin = 0;
		int xMax = 0;
		
		// The window is exclusive at both ends: 37–42, then 51–59, then 69–81. Dome3 keeps 0 and
		// 0, which no x satisfies, so every check fails.
		switch(DomeDestructionState)
		{
		case DomeDestruction.None:
			xMin = 37;
			xMax = 42;
			break;
		case DomeDestruction.Dome1:
			xMin = 51;
			xMax = 59;
			break;
		case DomeDestruction.Dome2:
			xMin = 69;
			xMax = 81;
			break;
		}
		
		if(mineFish.transform.position.x > xMin && mineFish.transform.position.x < xMax)
		{	
			MineSuccess(mineFish);
		}
		else
		{
			MineFail(mineFish);
		}
	}
	
	private void MineFail(ActorMineFish mineFish)
	{
		// A miss only sets the points and schedules a respawn; the fish is not killed here.
		mineFish.gameObject.GetComponent<StatsMessage>().points = 20;
		StartTryAgainDelay();
	}
	
	/// <summary>
	/// The longer wait (2.5 s by default), used after a dome is destroyed; StartTryAgainDelay uses
	/// RetryTime (1 s) after a plain hit or a miss.
	/// </summary>
	public void StartTryAgainBombDelay()
	{
		_timeToRetry = true;
		_retryTime = FTCore.Instance.Time + BombRetryTime;
	}
	
	public void StartTryAgainDelay()
	{
		_timeToRetry = true;
		_retryTime = FTCore.Instance.Time + RetryTime;
	}
	
	private void tryAgain()
	{
		GameObject mfInstance = Instantiate(MinefishRespawn) as GameObject;
		ActorMineFish mfActor = mfInstance.GetComponent<ActorMineFish>();
		
		// Size grows by stage: 1.3 at first, 1.9 after Dome1 and 3 after Dome2, with height and
		// counter scale raised to match. The y writes persist in _mineFishPosition, so Dome3 keeps
		// the last height at scale 1.3.
		float scale = 1.3f;
		
		switch(DomeDestructionState)
		{			
			case DomeDestruction.Dome1:
				mfActor.range = 1;
				scale = 1.9f;
				_mineFishPosition.y = 1.4f;
				mfCounterText.gameObject.transform.localScale = new Vector3(2.5f,2.5f,2.5f);
				break;
			
			case DomeDestruction.Dome2:
				mfActor.range = 2;
				scale = 3f;
				_mineFishPosition.y = 2.2f;
				mfCounterText.gameObject.transform.localScale = new Vector3(3,3,3);
				mfInstance.GetComponent<Rigidbody>().mass = 0.12f;
				break;
		}
		
		mfInstance.transform.position = _mineFishPosition;
		mfInstance.transform.localScale = new Vector3(scale, scale, scale);
		
		mfActor.nuclearComplex = this;
		mfActor.counterObject = mfCounterObject;
		mfActor.counterText = mfCounterText;
		mfActor.minefishFollower = mfMinefishFollower;
		mfActor.followHint = mfFollowHint;
		mfActor.RespawnFx(mfActor.transform.position);
		
		mfFollowHint.GetComponent<CameraHint>().Activated = false;
		mfFollowHint.GetComponent<CameraHint>().target = mfActor.transform;
		
		GameManager.Instance.GameCamera.Mode = GameCamera.Modes.Player;
		GameManager.Instance.GameCamera.ResetPlayerCamera();
		
		GameManager.Instance.Player.ControlState.Set(ActorPlayer.States.Swim);
			
		// Kept so the next successful check bombs with this fish.
		_activeMineFish = mfInstance;
	}
	
	public void MineSuccess(ActorMineFish mineFish)
	{
		
		switch(DomeDestructionState)
		{
			case DomeDestruction.None:
				DomeOne.BombDome(_activeMineFish);
				break;
			
			case DomeDestruction.Dome1:
				DomeTwo.BombDome(_activeMineFish);
				break;
			
			case DomeDestruction.Dome2:
				DomeThree.BombDome(_activeMineFish);
				break;
		}
		
		mineFish.gameObject.GetComponent<StatsMessage>().points = 500;

	}
	
	/// <summary>
	/// Called by the reactor station. Saves completion, plays the explosion, turns on pollution,
	/// and starts the countdown that Update uses to exit.
	/// </summary>
	public void StartEndCountdown()
	{
		StatsManager.Instance.LevelCompleteSave(GameManager.Instance.LevelSettings.levelId);
		
		_endSceneTime = FTCore.Instance.Time + AnimationInTime;
		_state = DisasterState.NuclearExplosion;
		
		GameManager.Instance.AudioManager.Play(ExplosionSounds, transform.position);
		
		Pollutions.SetActiveRecursively(true);
		
	}
}
