/*
 * Runs a level as a state machine polled each Update against FTCore time. The intro starts
 * above-water ambience after 0.2 s, stops it 3.4 s later and raises PlayerEnterWater. CheckSuccess
 * judges a mine fish by its position and either schedules a respawn or saves completion and starts
 * the ending timers. The ending turns on the pollution boards, then moves the game to the next
 * level.
 */
using UnityEngine;

public class ContainerDisaster : MonoBehaviour
{
	
	public enum DisasterState
	{
		IntroBegin,
		IntroAboveWater,
		IntroBelowWater,
		Normal,
		ToxicExplosion,
		PollutionSpreading,
		Exiting,
	}
	
	private float _disasterAniDuration = 0f;
	
	private DisasterState _state = DisasterState.IntroBegin;
	
	public CameraHint EndCameraHint;
	
	private float _endTime;
	public float EndTimeOut = 6f;
	private float _pollutionTime;
	public float PollutionTimeOut = 4f;
	
	public GameObject OriginalMineFish;
	public GameObject MinefishRespawn;
	public float RetryTime = 2f;
	private float _retryTime;
	private bool _timeToRetry;
	/// <summary>
	/// Captured once in Start; every respawn reuses it.
	/// </summary>
	private Vector3 _mineFishPosition;
	
	private AudioSource _introAudioSource;
	
	public SimpleSprite MinefishContainerExplosion;
	
	private float _targetTime;
	
	public GameObject mfCounterObject;
	public SpriteText mfCounterText;
	public GameObject mfMinefishFollower;
	public GameObject mfFollowHint;
	public GameObject PollutionBoards;
	
	public AudioClip ExplosionSounds;
	
	
	void Start()
	{
		_mineFishPosition = OriginalMineFish.transform.position;
		_state = DisasterState.IntroBegin;
	}
	
	void Update()
	{
		if(_state == DisasterState.IntroBegin)
		{
			
			// Deadline for the next intro step; each intro state sets it before advancing.
			_targetTime = FTCore.Instance.Time + 0.2f;
		
	
			_state = DisasterState.IntroAboveWater;
		}
		else if (_state == DisasterState.IntroAboveWater)
		{
			if (FTCore.Instance.Time >= _targetTime)
			{
				AudioMessage audio = GameManager.Instance.AudioManager.Play(
				GameManager.Instance.Player.AudioDerrick.AboveWaterAmbience, transform.position, 1, 1, true);	
				_introAudioSource = audio.SoundSource;
				_state = DisasterState.IntroBelowWater;
				_targetTime = FTCore.Instance.Time+3.4f;
			}
			
		}
		else if (_state == DisasterState.IntroBelowWater)
		{
			if (FTCore.Instance.Time >= _targetTime)
			{
				_introAudioSource.Stop();
				Messenger.Invoke("PlayerEnterWater");
				_state = DisasterState.Normal;
			}
		}
		else if (_state == DisasterState.Normal)
		{
			// Both the flag and the deadline are needed; clearing the flag stops a new fish from
			// spawning on every later frame.
			if(FTCore.Instance.Time > _retryTime && _timeToRetry)
			{				
				tryAgain();
				_timeToRetry = false;
			}
				
			
		}
		else if (FTCore.Instance.Time > _pollutionTime && _state == DisasterState.ToxicExplosion)
		{		
			//activate damaging boards
			PollutionBoards.SetActiveRecursively(true);
			
			_state = DisasterState.PollutionSpreading;
		}
		else if (FTCore.Instance.Time > _endTime && _state == DisasterState.PollutionSpreading)
		{
			
			// Both timers start in MineSuccess, so with defaults 4 and 6 the boards appear 4 s
			// after success and the level ends at 6 s; this branch needs PollutionSpreading, so it
			// never fires before the boards are on.
			GameManager.Instance.State = GameManager.States.NextLevel;
			_state = DisasterState.Exiting;
			
		}
		
		
	}
	
	public void CheckSuccess(ActorMineFish mineFish)
	{
		mfFollowHint.GetComponent<CameraHint>().Activated = false;
		
		// Success needs a position inside an open box: 35<x<65 and 16<y<36. For example x 50, y 20
		// succeeds, and x exactly 65 fails.
		if(mineFish.transform.position.x > 35 && mineFish.transform.position.x < 65
			&& mineFish.transform.position.y > 16 && mineFish.transform.position.y < 36)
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
		// The failed fish is scored, killed and its counter reset, and a respawn is set RetryTime
		// seconds ahead for Update.
		mineFish.gameObject.GetComponent<StatsMessage>().points = 20;
		mineFish.OnDeath(null);
		
		mineFish.resetCounter();
		
		_timeToRetry = true;
		_retryTime = FTCore.Instance.Time + RetryTime;
	}
	
	private void tryAgain()
	{
		// The respawn gets the saved start position and is handed the same counter, follower and
		// hint objects plus this controller.
		GameObject mfInstance = Instantiate(MinefishRespawn) as GameObject;
		mfInstance.transform.position = _mineFishPosition;
		
		ActorMineFish mfActor = mfInstance.GetComponent<ActorMineFish>();
		mfActor.containerDisaster = this;
		mfActor.counterObject = mfCounterObject;
		mfActor.counterText = mfCounterText;
		mfActor.minefishFollower = mfMinefishFollower;
		mfActor.followHint = mfFollowHint;
		mfActor.RespawnFx(_mineFishPosition);
		
		// The hint is retargeted at the new fish but left inactive, and the camera and player
		// return to normal swimming.
		mfFollowHint.GetComponent<CameraHint>().Activated = false;
		mfFollowHint.GetComponent<CameraHint>().target = mfActor.transform;
		
		GameManager.Instance.GameCamera.Mode = GameCamera.Modes.Player;
		GameManager.Instance.GameCamera.ResetPlayerCamera();
		
		GameManager.Instance.Player.ControlState.Set(ActorPlayer.States.Swim);
	}
	
	public void MineSuccess(ActorMineFish mineFish)
	{
		StatsManager.Instance.LevelCompleteSave(GameManager.Instance.LevelSettings.levelId);
		
		mineFish.followHint.active = false;
		mineFish.gameObject.GetComponent<StatsMessage>().points = 500;
			
		_pollutionTime = FTCore.Instance.Time + PollutionTimeOut;
		_endTime = FTCore.Instance.Time + EndTimeOut;
		
		EndCameraHint.startSplineCam();

		// Leaving Normal stops any further retry checks.
		_state = DisasterState.ToxicExplosion;
	}
	
	public void PlayExplosionSound()
	{
		GameManager.Instance.AudioManager.Play(ExplosionSounds, transform.position);
	}
	
	
	
}
