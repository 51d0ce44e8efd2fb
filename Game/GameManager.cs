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

	private const int COUNTDOWN_START = 3;		// 3, 2, 1, then 0 is "go"
	private const float COUNTDOWN_STEP = 1.0f;
	private const float END_DELAY = 1.5f;		// from death or the finish to the menu or results
	private const float COMBO_TIME = 1.0f;		// kills closer than this make a combo

	private static GameManager _instance;

	public ActorPlayer		player;
	public GameCamera		gameCamera;
	public Transform		finishLine;			// the level ends when the player passes its x (disaster levels end by their puzzle)
	public FTScreen			inGameMenu;			// the pause and game-over menu
	public FTScreen			levelComplete;		// the results
	public Color			comboColor = Color.yellow;

	// Copied from LevelSettings in Awake.
	[HideInInspector] public LevelType	levelType;
	[HideInInspector] public float		speedTimeLimit;
	[HideInInspector] public int		bronzeThreshold;
	[HideInInspector] public int		silverThreshold;
	[HideInInspector] public int		goldThreshold;

	private LevelSettings	_levelSettings;
	private FTAudioManager	_audioManager;
	private InGameTip		_inGameTip;
	private States			_state = States.LevelIntro;
	private float			_gameTime;
	private float			_stateTime;
	private bool			_levelStarted;
	private bool			_endScreenShown;
	private bool			_leaving;
	private bool			_playerInWater;
	private int				_combo;
	private float			_lastKillTime = -COMBO_TIME;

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
		set
		{
			_state = value;
			_stateTime = Time;
		}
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
		// Heard from the first frame: a disaster level's intro may end before the level has started.
		Messenger.AddListener("PlayerEnterWater", OnPlayerEnterWater);
	}

	protected override void Start()
	{
		base.Start();
		InGameTip[] tips = GetComponentsInChildren<InGameTip>(true);
		_inGameTip = tips.Length > 0 ? tips[0] : null;
	}

	private void Update()
	{
		InputManager input = FTCore.Instance.InputManager;
		switch (_state)
		{
		case States.LevelIntro:
			if (!_levelStarted)
			{
				// The saves are loaded before a level wakes, on the intro or by the scene.
				StartLevel();
				return;
			}
			if (!IsDisasterLevel)
			{
				// Disaster levels start when the player enters the water instead.
				int count = COUNTDOWN_START - (int)((Time - _stateTime) / COUNTDOWN_STEP);
				if (count < HudManager.Instance.getCountDown())
				{
					HudManager.Instance.setCountDown(Mathf.Max(count, 0));
				}
				if (count <= 0)
				{
					State = States.Playing;
				}
			}
			else if (_playerInWater)
			{
				State = States.Playing;
			}
			break;
		case States.Playing:
			_gameTime += UnityEngine.Time.deltaTime;
			if (HudManager.Instance.numberObject.active && Time - _stateTime > COUNTDOWN_STEP)
			{
				HudManager.Instance.numberObject.active = false;
			}

			if (IsSpeedLevel && _gameTime >= speedTimeLimit)
			{
				// out of time
				_gameTime = speedTimeLimit;
				EndPlay(States.GameOver);
			}
			else if (player.State == ActorPlayer.States.Death)
			{
				EndPlay(States.GameOver);
			}
			else if (!IsDisasterLevel && (_levelSettings.isReverseFinish ? player.transform.position.x <= finishLine.position.x : player.transform.position.x >= finishLine.position.x))
			{
				player.ControlState.Set(ActorPlayer.States.PreLevelComplete);
				EndPlay(States.LevelComplete);
			}
			break;
		case States.GameOver:
		case States.LevelComplete:
			if (!_endScreenShown && Time - _stateTime > END_DELAY)
			{
				_endScreenShown = true;
				StartCoroutine(FTScreenManager.Instance.Push(_state == States.GameOver ? inGameMenu : levelComplete));
				return;
			}
			break;
		case States.NextLevel:
			LoadScene(_levelSettings.nextLevel, null);
			return;
		case States.RequestRestart:
			LaunchCoRestartGame();
			return;
		case States.RequestExit:
			LaunchCoExitGame();
			return;
		}

		if (input.GetButtonDown(InputManager.Controls.Pause) && InFocus)
		{
			HudManager.Instance.AudioVolMute(true);
			StartCoroutine(FTScreenManager.Instance.Push(inGameMenu));
		}
	}

	// Back from the pause menu.
	private void OnScreenActivated()
	{
		HudManager.Instance.AudioVolMute(false);
	}

	private void EndPlay(States state)
	{
		HudManager.Instance.StopAlertSounds();
		State = state;
	}

	/// <summary>
	/// Once the saves are loaded: stats, collectibles, HUD, music, listeners, then the countdown.
	/// </summary>
	private void StartLevel()
	{
		_levelStarted = true;
		AddListeners();
		StatsManager.Instance.StartLevel();
		// as the globe sets it, also for a level reached by Continue or started on its own
		StatsManager.Instance.ZoneBeingPlayed = (_levelSettings.levelId - 1) / 8;
		if (IsNormalLevel)
		{
			SetUpCollectibles();
		}
		HudManager.Instance.ResetHud();
		_audioManager.Play(_levelSettings.BgMusic, gameCamera.transform.position, StatsManager.Instance.MusicLevel, 1, true);
		if (!IsDisasterLevel)
		{
			HudManager.Instance.setCountDown(COUNTDOWN_START);
		}
		State = States.LevelIntro;
	}

	/// <summary>
	/// Stars left to collect are spread over the level's paths, the others shown collected; hoops
	/// already saved are shown collected. The counts left start at what is live.
	/// </summary>
	private void SetUpCollectibles()
	{
		StatsManager stats = StatsManager.Instance;
		int levelIndex = _levelSettings.levelId - 1;
		int[][] zoneStars = { LevelCollectibles.Zone1Stars, LevelCollectibles.Zone2Stars, LevelCollectibles.Zone3Stars, LevelCollectibles.Zone4Stars };
		int starsInLevel = zoneStars[levelIndex / 8][levelIndex % 8];
		SaveLevel saved = stats.GetSavedLevel(levelIndex);
		int starsLeft = starsInLevel - saved.Stars;

		stats.ActiveStars = 0;
		foreach (CollectiblePath path in GetComponentsInChildren<CollectiblePath>())
		{
			path.InitCollectibles((float)starsLeft / starsInLevel, starsLeft);
		}
		int hoops = 0;
		foreach (CollectibleSingle single in GetComponentsInChildren<CollectibleSingle>())
		{
			bool collected = saved.HoopsCollectedIds.Contains(single.CollectibleId);
			single.InitCollectible(collected);
			hoops += collected ? 0 : 1;
		}
		stats.StarsInLevel = stats.ActiveStars;
		stats.Stars = stats.StarsInLevel;
		stats.HoopsInLevel = hoops;
		stats.Hoops = hoops;
	}

	private void AddListeners()
	{
		HudManager hud = HudManager.Instance;
		Messenger<int>.AddListener("StatsPointsGiven", hud.PointsGiven);
		Messenger<int>.AddListener("StarsPointsGiven", hud.StarsCollected);
		Messenger<int>.AddListener("HoopsPointsGiven", hud.HoopsCollected);
		Messenger<StatsManager.MedalType>.AddListener("StatsMedalGiven", hud.ShowMedal);
		Messenger<Collectible>.AddListener("CollectibleHit", OnCollectibleHit);
		Messenger<Attack.AttackTypes>.AddListener("PlayerAttackKill", OnPlayerAttackKill);
		Messenger<Attack, Target>.AddListener("EntityHit", OnEntityHit);
		Messenger<AIGroup>.AddListener("EntityShoalDestroyed", OnEntityShoalDestroyed);
	}

	private void RemoveListeners()
	{
		HudManager hud = HudManager.Instance;
		Messenger<int>.RemoveListener("StatsPointsGiven", hud.PointsGiven);
		Messenger<int>.RemoveListener("StarsPointsGiven", hud.StarsCollected);
		Messenger<int>.RemoveListener("HoopsPointsGiven", hud.HoopsCollected);
		Messenger<StatsManager.MedalType>.RemoveListener("StatsMedalGiven", hud.ShowMedal);
		Messenger<Collectible>.RemoveListener("CollectibleHit", OnCollectibleHit);
		Messenger<Attack.AttackTypes>.RemoveListener("PlayerAttackKill", OnPlayerAttackKill);
		Messenger<Attack, Target>.RemoveListener("EntityHit", OnEntityHit);
		Messenger<AIGroup>.RemoveListener("EntityShoalDestroyed", OnEntityShoalDestroyed);
		Messenger.RemoveListener("PlayerEnterWater", OnPlayerEnterWater);
	}

	/// <summary>
	/// A live star or hoop counts once (left count down, id kept); any pickup boosts health.
	/// </summary>
	private void OnCollectibleHit(Collectible collectible)
	{
		StatsManager stats = StatsManager.Instance;
		if (!collectible.IsCollected)
		{
			collectible.IsCollected = true;
			if (collectible.CollectibleType == Collectible.CollectType.Star)
			{
				stats.StarCollectedId(collectible.CollId);
				stats.Stars--;
			}
			else if (collectible.CollectibleType == Collectible.CollectType.Hoop)
			{
				stats.HoopCollectedId(collectible.GroupId);
				stats.Hoops--;
			}
		}
		if (collectible.HealthBoost != 0)
		{
			player.BumpHealth(collectible.HealthBoost, false, false);
		}
	}

	/// <summary>
	/// Kills are counted; kills in quick succession show the multiplier, special moves their name.
	/// </summary>
	private void OnPlayerAttackKill(Attack.AttackTypes attackType)
	{
		StatsManager.Instance.Kills++;
		_combo = _gameTime - _lastKillTime < COMBO_TIME ? _combo + 1 : 1;
		_lastKillTime = _gameTime;

		Locale.L special;
		switch (attackType)
		{
		case Attack.AttackTypes.PlayerDashDeath:		special = Locale.L.SPECIAL_DASHDEATH; break;
		case Attack.AttackTypes.PlayerSkyDive:			special = Locale.L.SPECIAL_SKYDIVE; break;
		case Attack.AttackTypes.PlayerZagZag:			special = Locale.L.SPECIAL_ZAGZAG; break;
		case Attack.AttackTypes.PlayerViolenceVortex:	special = Locale.L.SPECIAL_VORTEX; break;
		default:
			if (_combo > 1)
			{
				HudManager.Instance.ShowMultiplier(_combo, comboColor);
			}
			return;
		}
		HudManager.Instance.ShowComboMessage(Locale.Text(special), comboColor, _combo, true);
	}

	/// <summary>
	/// A creature that survives the player's attack.
	/// </summary>
	private void OnEntityHit(Attack attack, Target target)
	{
		if (!target.Actor.IsPlayer && attack.Actor && attack.Actor.IsPlayer)
		{
			HudManager.Instance.ShowComboMessage(Locale.Text(Locale.L.DAMAGE_INFLICTED), comboColor, 1, false);
		}
	}

	/// <summary>
	/// A whole shoal eaten shows its name with the shoal's size.
	/// </summary>
	private void OnEntityShoalDestroyed(AIGroup group)
	{
		StatsMessage sm = group.entityType1 ? group.entityType1.GetComponent<StatsMessage>() : null;
		if (sm)
		{
			HudManager.Instance.ShowComboMessage(Locale.Text(sm.shoalMessage), comboColor, group.OriginalShoalSize, false);
		}
	}

	private void OnPlayerEnterWater()
	{
		_playerInWater = true;
	}

	public void HideTip()
	{
		if (_inGameTip && _inGameTip.isDisplaying())
		{
			_inGameTip.TransTipOut();
		}
	}

	public void LaunchCoRestartGame()
	{
		LoadScene(Application.loadedLevelName, null);
	}

	/// <summary>
	/// Back to the main menu, on the globe at this level.
	/// </summary>
	public void LaunchCoExitGame()
	{
		MenuMessage message = new MenuMessage();
		message.NextLevel = Application.loadedLevelName;
		message.NextMenuState = MainMenuManager.MenuStates.Play;
		LoadScene("MainMenu", message);
	}

	// Loops (music, alerts, ambience) are on the persistent audio manager, so they are stopped
	// here, and the listeners go with the level.
	private void LoadScene(string sceneName, MenuMessage message)
	{
		if (_leaving)
		{
			return;
		}
		_leaving = true;
		RemoveListeners();
		_audioManager.resetAllChannels();
		FTCore.Instance.LoadScene(sceneName, message);
	}
}
