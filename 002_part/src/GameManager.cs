using UnityEngine;

/// <summary>
/// The level's director and game screen (on the "_GameManager" object, beside LevelSettings).
/// Singleton: Instance is set in Awake.
/// </summary>
public class GameManager : FTScreen
{
	public enum States
	{
		LevelIntro,
		Playing,
		GameOver,
		LevelComplete,
		NextLevel,
		RequestRestart,
		RequestExit
	}

	// Same order as LevelTypes.LevelKinds; LevelSettings stores it in the scenes.
	public enum LevelType
	{
		Normal,
		Speed,
		Disaster
	}

	private static GameManager _instance;

	public ActorPlayer		player;
	public GameCamera		gameCamera;
	public InGameTip		inGameTip;

	// Copied from LevelSettings in Awake.
	[HideInInspector] public LevelType	levelType;
	[HideInInspector] public float		speedTimeLimit;
	[HideInInspector] public int		bronzeThreshold;
	[HideInInspector] public int		silverThreshold;
	[HideInInspector] public int		goldThreshold;

	private LevelSettings	_levelSettings;
	private FTAudioManager	_audioManager;
	private States			_state = States.LevelIntro;
	private float			_gameTime;

	public static GameManager Instance
	{
		get { return _instance; }
	}

	public ActorPlayer Player
	{
		get { return player; }
	}

	public GameCamera GameCamera
	{
		get { return gameCamera; }
	}

	public LevelSettings LevelSettings
	{
		get { return _levelSettings; }
	}

	public FTAudioManager AudioManager
	{
		get { return _audioManager; }
	}

	public States State
	{
		get { return _state; }
		set { _state = value; }
	}

	public bool Playing
	{
		get { return _state == States.Playing; }
	}

	/// <summary>
	/// Seconds spent in the Playing state.
	/// </summary>
	public float GameTime
	{
		get { return _gameTime; }
	}

	public bool IsNormalLevel
	{
		get { return levelType == LevelType.Normal; }
	}

	public bool IsSpeedLevel
	{
		get { return levelType == LevelType.Speed; }
	}

	public bool IsDisasterLevel
	{
		get { return levelType == LevelType.Disaster; }
	}

	protected override void Awake()
	{
		base.Awake();
		_instance = this;

		_levelSettings = GetComponent<LevelSettings>();
		levelType = _levelSettings.levelType;
		speedTimeLimit = _levelSettings.speedTimeLimit;
		bronzeThreshold = _levelSettings.bronzeThreshold;
		silverThreshold = _levelSettings.silverThreshold;
		goldThreshold = _levelSettings.goldThreshold;

		// The audio manager lives on the persistent system object, made on first use of FTCore.
		FTCore.Initialise();
		_audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<FTAudioManager>();
	}

	private void Update()
	{
		if (Playing)
		{
			_gameTime += UnityEngine.Time.deltaTime;
		}
	}

	public void HideTip()
	{
		if (inGameTip && inGameTip.isDisplaying())
		{
			inGameTip.TransTipOut();
		}
	}

	public void LaunchCoRestartGame()
	{
		LoadScene(Application.loadedLevelName);
	}

	public void LaunchCoExitGame()
	{
		LoadScene("MainMenu");
	}

	// Loops (alerts, ambience) are on the persistent audio manager, so they are stopped here.
	private void LoadScene(string sceneName)
	{
		_audioManager.resetAllChannels();
		FTCore.Instance.LoadScene(sceneName, null);
	}
}
