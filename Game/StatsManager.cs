/*
 * Keeps the player's saved progress, per-level results and audio and control settings, and tracks
 * the live score, collectibles and medal of the level being played. SetupStats arms a one-time
 * load that LateUpdate runs on the next frame: each of the three XML saves is read from
 * PlayerPrefs or, if missing, rebuilt with defaults and written back. Until all three are in
 * memory, the Zone, Level and settings getters return fixed defaults. During play, StartLevel
 * resets per-level counters, the Score setter and a per-frame speed check step the medal, and
 * LevelCompleteSave merges the run into the saved level and unlocks the next one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System;

public class StatsManager : MonoBehaviour 
{
	public enum ReleaseBuild
	{
		EU,
		US,
	}

	/// <summary>
	/// UnKnown is set by SetupStats and replaced by FirstLoad or RepeatLoad once LateUpdate has run
	/// the load.
	/// </summary>
	public enum FirstLoadState 
	{
		UnKnown,
		FirstLoad, 
		RepeatLoad,
		Bind
	}
	//serialized class list for save data
	private List<SaveLevel> _savedLevels;
	
	//serialized class for save data
	private SaveProgression _savedProgression;
	
	//serialized class for save data
	private SaveSettings _savedSettings;
	
	public GameObject FloppyFish;
	
	public bool DebugUnlockAll = false;
	public bool DebugResetAll = false;
	/// <summary>
	/// These defaults fill a new settings save and are also returned by the settings getters before
	/// the saves have loaded.
	/// </summary>
	private const float DEFAULT_MUSIC_LEVEL = 0.7f;
	private const float DEFAULT_SFX_LEVEL = 0.7f;
	private const bool DEFAULT_PCMOUSECONTROL = false;
	/// <summary>
	/// ZONES times ZONE_LEVELS; saved levels sit at indices 0 to 31 with LevelId 1 to 32, and zone
	/// z covers indices z*8 to z*8+7.
	/// </summary>
	private const int TOTAL_LEVELS = 32;
	private const int ZONE_LEVELS = 8;
	private const int ZONES = 4;
	private const int TOTAL_NORMAL_LEVELS = 20;
	/// <summary>
	/// PlayerPrefs keys under which each save is stored as one XML string.
	/// </summary>
	private const string PROGRESSION_SAVE = "ProgressionSave";
	private const string LEVEL_SAVE = "LevelSave";
	private const string SETTINGS_SAVE = "SettingsSave";
	
	private int _userScoreTotal = 0;
	private int _userPercentageTotal = 0;
	private int _score = 0;
	private int _stars = 0;
	private int _hoops = 0;
	private int _kills = 0;
	private int _starsInLevel = 0;
	private int _hoopsInLevel = 0;
	
	private MedalType _medal = MedalType.None;
	private bool _isBind = false;
	private int _saveSlot;
	private bool _exitGameRequested;
	
	//used to defer showing medals/trophies until after post level play screen
	private bool _hasWatchedEndMovie;
	
	
	public bool ExitGameRequested
	{
		get { return _exitGameRequested; }
		set { _exitGameRequested = value; }
	}

	
	
	/// <summary>
	/// Sums Hoops over the eight saved levels of zone zId; for zId 2 that is indices 16 through 23.
	/// zId must be 0 to 3 or the index runs past the list.
	/// </summary>
	public int ZoneHoopsCollected(int zId)
	{
		int startingPoint = zId * ZONE_LEVELS;
		int endPoint = startingPoint + ZONE_LEVELS;
		int hoopsCollected = 0;	
		
		for (int zLev = startingPoint; zLev < endPoint; zLev++) 
		{
			hoopsCollected += _savedLevels[zLev].Hoops;
		}
		
		return hoopsCollected;
	}
	
	
	/// <summary>
	/// Same index range as ZoneHoopsCollected, summing saved stars instead.
	/// </summary>
	public int ZoneStarsCollected(int zId)
	{
		int startingPoint = zId * ZONE_LEVELS;
		int endPoint = startingPoint + ZONE_LEVELS;
		int starsCollected = 0;	
		
		for (int zLev = startingPoint; zLev < endPoint; zLev++) 
		{
			starsCollected += _savedLevels[zLev].Stars;
		}
		
		return starsCollected;
	}
	
	/// <summary>
	/// Returns how many more hoops zone zId needs before the following zone opens: zone 0 uses the
	/// Zone2 requirement, 1 the Zone3, 2 the Zone4, and any other id takes the Zone2 value. The
	/// result is clamped at zero, so needing 10 with 12 collected gives 0 rather than -2.
	/// </summary>
	public int ZoneHoopsToProgress(int zId)
	{
		int hoopsNeeded =  LevelCollectibles.Zone2UnlockHoops;
		switch (zId) 
		{
		case 1:
			hoopsNeeded = LevelCollectibles.Zone3UnlockHoops;
			break;
		case 2:
			hoopsNeeded = LevelCollectibles.Zone4UnlockHoops;
			break;
		}
		
		int hoopsLeft = hoopsNeeded - ZoneHoopsCollected(zId);	
		if(hoopsLeft < 0)  { hoopsLeft = 0; }
		return hoopsLeft;
	}
	
	
	public int ZoneStarsToProgress(int zId)
	{
		int starsNeeded =  LevelCollectibles.Zone2UnlockStars;
		switch (zId) 
		{
		case 1:
			starsNeeded = LevelCollectibles.Zone3UnlockStars;
			break;
		case 2:
			starsNeeded = LevelCollectibles.Zone4UnlockStars;
			break;
		}
		int starsLeft = starsNeeded - ZoneStarsCollected(zId);	
		if(starsLeft < 0) { starsLeft = 0; }
		return starsLeft;
	}
	
	
	/// <summary>
	/// True only when both the hoop and the star shortfall are zero.
	/// </summary>
	public bool CanProgressToNextZone(int zId)
	{
		int hNeeded = ZoneHoopsToProgress(zId);
		int sNeeded = ZoneStarsToProgress(zId);
		Debug.Log(("CanProgressToNextZone : hNeeded = " + hNeeded + ", sNeeded = " + sNeeded));

		if((hNeeded > 0) || (sNeeded > 0))
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Level is the highest unlocked level number, not the one being played. LevelCompleteSave does
	/// not unlock past levels 8, 16, 24 or 32, so Level 8 with a nonzero saved score at index 7
	/// means zone 0's final level is done and the player is held there. Zone 3 and other ids return
	/// false.
	/// </summary>
	private bool IsOnLastLevel(int zId)
	{
		bool isOnLastLevel = false;
		
		switch (zId)
		{
		case 0:
			if((Level == 8) && (_savedLevels[7].Score != 0))
			{
				isOnLastLevel = true;
			}
			
			break;
		case 1:
			if((Level == 16) && (_savedLevels[15].Score != 0))
			{
				isOnLastLevel = true;
			}
			break;
		case 2:
			if((Level == 24) && (_savedLevels[23].Score != 0))
			{
				isOnLastLevel = true;
			}
			break;
		}
		
		return isOnLastLevel;
	}
	
	
	/// <summary>
	/// True when the zone's final level is finished but its hoop or star requirement is still
	/// unmet.
	/// </summary>
	public bool ShowProgCollectibles(int zId)
	{
		bool popup = false;
		
		bool onLastLevel = IsOnLastLevel(zId);
		
		bool zoneProg = CanProgressToNextZone(zId);
		
		if(onLastLevel && !zoneProg)
		{
			return true;
		}
		
		return popup;
	}
	
	
	public bool HasUnlockedNextZone(int zId)
	{
		bool zoneProg = CanProgressToNextZone(zId);
		if(zoneProg)
		{
			return true;
		}
		
		return false;
	}
	
	public bool HasWatchedEndMovie 
	{ 
		get { return _hasWatchedEndMovie; } 
		set { _hasWatchedEndMovie = value; } 
	}
	
	
	/// <summary>
	/// Writes are ignored outside normal levels; each accepted write broadcasts the new total and
	/// lets checkMedals advance the medal by at most one step.
	/// </summary>
	public int Score
	{
		get { return _score; }
		
		set {
			if(GameManager.Instance.IsNormalLevel == false) { return; }
			_score = value;
			Messenger<int>.Invoke("StatsPointsGiven", value);
			checkMedals();
		}
	}
	
	private int _activeStars;
	public int ActiveStars
	{
		get { return _activeStars; }
		set { _activeStars = value; }
	}
	
	public int Stars
	{
		get { return _stars; }
		
		set {
			if(GameManager.Instance.IsNormalLevel == false) { return; }
			_stars = value;
			Messenger<int>.Invoke("StarsPointsGiven", value);
		}
	}
	
	public int Hoops
	{
		get { return _hoops; }
		
		set {
			if(GameManager.Instance.IsNormalLevel == false) { return; }
			_hoops = value;
			Messenger<int>.Invoke("HoopsPointsGiven", value);
		}
	}
	
	//hoop ids stored by gm
	public void HoopCollectedId(int hId)
	{ 
		// Appends to the list StartLevel creates for normal levels; LevelCompleteSave later merges
		// it with the ids already saved.
		_hoopsCollectedIds.Add(hId);
	}
	
	public void StarCollectedId(int sId)
	{ 
		_starsCollectedIds.Add(sId);
	}
	
	public int StarsInLevel
	{
		get { return _starsInLevel; }
		
		set {
			_starsInLevel = value;
		}
	}
	
	public int HoopsInLevel
	{
		get { return _hoopsInLevel; }
		
		set {
			_hoopsInLevel = value;
		}
	}
	
	/// <summary>
	/// Takes the level's hoop total, subtracts the current Hoops value and adds the ids already
	/// saved for this level: 5 in the level, Hoops at 3 and 1 saved id give 3. The saved entry is
	/// found from the playing level's 1-based levelId.
	/// </summary>
	public int HoopsCollected
	{
		get 
		{ 
			int lev = GameManager.Instance.LevelSettings.levelId -1;
			SaveLevel sl = GetSavedLevel(lev);
			int slcount = sl.HoopsCollectedIds.Count;
			return _hoopsInLevel - _hoops + slcount; 
		}
	}
	
	/// <summary>
	/// Same arithmetic for stars, but adding the saved star count rather than a count of ids.
	/// </summary>
	public int StarsCollected
	{
		get 
		{ 
			int lev = GameManager.Instance.LevelSettings.levelId -1;
			SaveLevel sl = GetSavedLevel(lev);
			int slcount = sl.Stars;
			return _starsInLevel - _stars + slcount; 
		}
	}
	
	
	
	/// <summary>
	/// StartLevel resets Kills to zero, so the trophy fires when one level's count is set to
	/// exactly 100; a write that jumps past 100 does not fire it.
	/// </summary>
	public int Kills
	{
		get { return _kills; }
		
		set {
			_kills = value;
			
			if(_kills == 100) 
			{
				TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.HundredCreatures);
			}

		}
	}
	
	public MedalType Medal
	{
		get { return _medal; }
		set { _medal = value; }
	}
	
	public enum MedalType
	{
		None,
		Bronze,
		Silver,
		Gold
	}

	
	/// <summary>
	/// Before the saves have loaded, Zone reads 0 and Level reads 1, the same values a fresh
	/// progression save holds.
	/// </summary>
	public int Zone
	{
		get { 
			
			
			
			if(!_haveLoadedStats) 
			{
				return 0;
			}
			
			return _savedProgression.Zone; 
		}
	}
	
	private int _zoneBeingPlayed;
	
	public int ZoneBeingPlayed
	{
		get { return _zoneBeingPlayed; }
		 
		set { _zoneBeingPlayed = value; }
	}
	
	public int Level
	{
		get { 
			
			
			
			if(!_haveLoadedStats) 
			{
				return 1;
			}
			
			return _savedProgression.Level; 
		}
	}
	
	/// <summary>
	/// Sums the best score stored for every saved level.
	/// </summary>
	public int TotalScore
	{
		get 
		{ 
			int totalScore = 0;
			for(int i = 0; i < _savedLevels.Count; i++)
			{
				totalScore += _savedLevels[i].Score;
			}
			
			return totalScore; 
		}
	}
	
	
	/// <summary>
	/// Adds stored times of speed levels only; an unfinished speed level adds its stored 0.
	/// </summary>
	public float TotalTime
	{
		get 
		{ 
			float totalTime = 0.0f;
			for(int i = 0; i < _savedLevels.Count; i++)
			{
				if(_savedLevels[i].Type == LevelTypes.LevelKinds.Speed)
				{
					totalTime += _savedLevels[i].LevelTime; 
				}
			}
			
			return totalTime; 
		}
	}
	
	/// <summary>
	/// Counts saved levels holding a bronze medal; disaster levels are saved with None and never
	/// count here or in the silver and gold totals.
	/// </summary>
	public int TotalBronzeMedals
	{
		get 
		{ 
			int count = 0;
			for(int i = 0; i < _savedLevels.Count; i++)
			{
				if(_savedLevels[i].Medal == MedalType.Bronze)
				{
					count++;
				}
			}
			
			return count; 
		}
	}
	
	
	public int TotalSilverMedals
	{
		get 
		{ 
			int count = 0;
			for(int i = 0; i < _savedLevels.Count; i++)
			{
				
				if(_savedLevels[i].Medal == MedalType.Silver)
				{
					count++;
				}
			}
			return count; 
		}
	}
	
	public int TotalGoldMedals
	{
		get 
		{ 
			int count = 0;
			for(int i = 0; i < _savedLevels.Count; i++)
			{
				
				if(_savedLevels[i].Medal == MedalType.Gold)
				{
					count++;
				}
			}
			
			return count; 
		}
	}
	
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one returned.
	/// </summary>
	private static StatsManager _instance;
	public static StatsManager Instance
	{
		get
		{
			return _instance;
		}
	}
	
	public List<SaveLevel> SavedLevels
	{
		get 
		{
			return _savedLevels;
		}
	}
	
	/// <summary>
	/// levId is a 0-based index, one less than the level's LevelId.
	/// </summary>
	public SaveLevel GetSavedLevel(int levId)
	{
		return _savedLevels[levId];
	}
	
	public float MusicLevel
	{
		get 
		{ 
			
			if(!_haveLoadedStats) 
			{
				return DEFAULT_MUSIC_LEVEL;
			}
			
			return _savedSettings.MusicVolume; 
		}
	}
	
	
	public float SfxLevel
	{
		get 
		{
			
			
			
			if(!_haveLoadedStats) 
			{
				return DEFAULT_SFX_LEVEL;
			}		
			
			return _savedSettings.SfxVolume; 
		}

	}
	
	public bool PcMouseControl
	{
		get 
		{ 
			if(!_haveLoadedStats) 
			{
				return DEFAULT_PCMOUSECONTROL;
			}		
			
			return _savedSettings.PcMouseControl; 
		}
		
	}
	
	public bool HaveLoadedStats
	{
		get { 
			
			return _haveLoadedStats; 
		}
	}
	
	/// <summary>
	/// Updates the loaded settings and writes them to PlayerPrefs at once, so the settings save
	/// must already be loaded or created.
	/// </summary>
	public void SetSettings(float musicVol, float sfxVol, bool pcMouseControl)
	{
		_savedSettings.MusicVolume = musicVol;
		_savedSettings.SfxVolume = sfxVol;
		_savedSettings.PcMouseControl = pcMouseControl;
		SerializeSettingsToXML(_savedSettings);
	}
	
	/// <summary>
	/// Set true once, in LateUpdate, when all three saves are in memory; the getters above fall
	/// back to defaults until then.
	/// </summary>
	bool _haveLoadedStats = false;
	

	
	
	/// <summary>
	/// None until SetupStats, ReadyToSetup for a single LateUpdate, then SettingUp so the load does
	/// not repeat.
	/// </summary>
	public enum SetupState
	{
		None,
		ReadyToSetup,
		SettingUp
	}
		
	
	
	/// <summary>
	/// Ids of hoops and stars picked up in the current normal level, recreated by StartLevel.
	/// </summary>
	private List<int> _hoopsCollectedIds;
	private List<int> _starsCollectedIds;
	
	
	private void Awake()
	{
		// Loading does not start here; only SetupStats arms it.
		_instance = this;
		_haveLoadedStats = false;
		_setUpState = SetupState.None;
	}
	
	private void Start()
	{
		// The FloppyFish object starts hidden.
		ShowFloppyFish(false);
	}

	private FirstLoadState _firstLoadState;
	
	public FirstLoadState CheckFirstLoadState 
	{
		get 
		{ 	
			return _firstLoadState; 

		}
		set 
		{ 
			_firstLoadState = value;
		}
	}
	
	private SetupState _setUpState;
	
	/// <summary>
	/// Only arms the load, so the reading and writing happen in the next LateUpdate.
	/// </summary>
	public void SetupStats()
	{


		_firstLoadState = FirstLoadState.UnKnown;

		_setUpState = SetupState.ReadyToSetup;
	}
	
	/// <summary>
	/// Runs the armed load once, checks the speed medal every frame of speed play, and flips
	/// _haveLoadedStats when the saves are ready.
	/// </summary>
	public void LateUpdate() 
	{	
		if(_setUpState == SetupState.ReadyToSetup)
		{	
			bool hasProgSave = false;
			bool hasLevSave = false;
			bool hasSetSave = false;

			// Each load returns false when its key is absent and leaves the matching field
			// unchanged.
			hasProgSave = PlayerPrefsProgLoad();
			hasLevSave = PlayerPrefsLevelLoad();
			hasSetSave = PlayerPrefsSettingsLoad();

			// A missing save is replaced by defaults and written out; DebugResetAll also
			// overwrites saves that did load.
			if(!hasProgSave || DebugResetAll)
			{
				Debug.Log("no progression data");
				//first play 
				SetUpInitialProgressionSave();
				
			}
			
			if(!hasLevSave || DebugResetAll)
			{
				Debug.Log("no level data");
				SetUpInitialLevelsSave();
			}
			
			if(!hasSetSave || DebugResetAll)
			{
				Debug.Log("no settings data");
				SetUpInitialSettingsSave();
			}
			
			//check to see if first load
			if(!hasProgSave && !hasLevSave && !hasSetSave || DebugResetAll)
			{
				// && binds tighter than ||, so this is a first load only when all three saves were
				// missing or DebugResetAll is set.
				_firstLoadState = FirstLoadState.FirstLoad;
			}
			else
			{
				_firstLoadState = FirstLoadState.RepeatLoad;
			}
			
			
			// Called once per load, after any default saves have been written.
			LevelCollectibles.CalcUnlocks();
			

			_setUpState = SetupState.SettingUp;

		}
		
		// GameManager may not exist yet, so it is tested before its flags are read.
		if(GameManager.Instance && GameManager.Instance.Playing && GameManager.Instance.IsSpeedLevel)
		{
			checkSpeedMedals();
		}
		
		
		
		// Fires once; with DebugUnlockAll the progression is then replaced by a fully unlocked one
		// and saved.
		if(!_haveLoadedStats && _savedSettings != null && _savedProgression != null && _savedLevels != null)
		{		
			_haveLoadedStats = true;
			
			
			if(DebugUnlockAll) { SetUpUnlockedProgressionSave(); }
		}

	}
	
	
	/// <summary>
	/// True when the highest unlocked level is 32 and level 32, at index 31, has a nonzero saved
	/// score.
	/// </summary>
	public bool HasCompletedGame()
	{
		bool hasCompleted = false;
		
		if((Level == TOTAL_LEVELS) && _savedLevels[31].Score != 0)
		{
			hasCompleted = true;
		}
		
		return hasCompleted;
	}
	
	
	/// <summary>
	/// Walks every saved level to decide three trophies: every non-disaster level at gold, every
	/// level complete, and a count of normal levels with every hoop and star taken.
	/// </summary>
	public void CheckTrickyTrophies()
	{
		
		bool allGolds = true;
		int levelsFullyCollected = 0;
		
		int levelsComplete = 0;
		
		int[] zoneHoops = LevelCollectibles.Zone1Hoops;
		int[] zoneStars = LevelCollectibles.Zone1Stars;
		
		//level to zone and level in zone
		int zoneId;
		int levelInZone; 
		
		for(int saveIndex = 0; saveIndex < _savedLevels.Count; saveIndex++)
		{
			//compare levels medals to see if all 'gold'
			if(_savedLevels[saveIndex].Type != LevelTypes.LevelKinds.Disaster && _savedLevels[saveIndex].Medal != MedalType.Gold)
			{
				allGolds = false;
			}
			
			//check to see if missed collectibles as well			

			zoneId = (_savedLevels[saveIndex].LevelId -1)/ZONE_LEVELS;
			// LevelId is 1-based: LevelId 11 gives zone 10/8 = 1 and position 10 - 8 = 2 within
			// it.
			levelInZone = _savedLevels[saveIndex].LevelId - 1 - zoneId*ZONE_LEVELS;
			
			// Zone 0 keeps the zone-one arrays assigned before the loop.
			switch(zoneId)
			{
			//zone 1
			case 0:
			
				break;
			case 1:
				zoneHoops = LevelCollectibles.Zone2Hoops;
				zoneStars = LevelCollectibles.Zone2Stars;
				break;
			case 2:
				zoneHoops = LevelCollectibles.Zone3Hoops;
				zoneStars = LevelCollectibles.Zone3Stars;
				break;
			case 3:
				zoneHoops = LevelCollectibles.Zone4Hoops;
				zoneStars = LevelCollectibles.Zone4Stars;
				break;
			}

			// Counts normal levels where every hoop and star was taken.
			if(_savedLevels[saveIndex].Type == LevelTypes.LevelKinds.Normal && _savedLevels[saveIndex].Hoops == zoneHoops[levelInZone] &&  _savedLevels[saveIndex].Stars == zoneStars[levelInZone])
			{
				levelsFullyCollected++;
			}


			// A speed level counts as complete once it has a saved time, a normal level once it
			// has a score or stars; other kinds are not counted by this switch.
			switch(_savedLevels[saveIndex].Type)
			{
			case LevelTypes.LevelKinds.Speed:
				if(_savedLevels[saveIndex].LevelTime != 0)
				{
					levelsComplete++;
				}
				break;
			case LevelTypes.LevelKinds.Normal:
				if(_savedLevels[saveIndex].Score != 0 || _savedLevels[saveIndex].Stars != 0)
				{
					levelsComplete++;
				}
				break;
			}
	
		}
		
		// The loop counts only speed and normal levels, so a fixed four is added before comparing
		// with the full saved-level count.
		levelsComplete += 4;
		
		if(levelsComplete == _savedLevels.Count)
		{
			TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.LevelsComplete);
		}
		
		if(allGolds == true)
		{
			
			//unlock 'gold medal trophy
			TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AllGolds);
		}
		
		
		if(levelsFullyCollected == 21)
		{
			//unlock 'all hoops and stars got every level
			TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AllItemsInGame);
		}
		
	}
	
	
	
	/// <summary>
	/// Call at the start of every level, before any scoring. Resets score and kills; hoops, stars
	/// and the in-level totals are set through their own setters.
	/// </summary>
	public void StartLevel()
	{
		_score = 0;
		
		_kills = 0;
		
		
		//make lists to save collectibles in
		if(GameManager.Instance.IsNormalLevel)
		{
			// Fresh lists per normal level, so this run's ids stay separate until
			// LevelCompleteSave merges in the saved ones.
			_hoopsCollectedIds = new List<int>();
			_starsCollectedIds = new List<int>();
		}
		
		//'medals' are opposite for speed levels, the we want to get under the times
		if(GameManager.Instance.IsSpeedLevel)
		{
			// checkSpeedMedals then drops this one step each time GameTime passes the next
			// threshold.
			_medal = MedalType.Gold;
		}
		else
		{
			_medal = MedalType.None;
		}
	
	}
	
	/// <summary>
	/// Advances one step per call: from None, a score of 250 with bronze 100 and silver 200 gives
	/// Bronze only, and Silver follows on the next Score write. Each change is broadcast as
	/// StatsMedalGiven.
	/// </summary>
	private void checkMedals()
	{
		switch(_medal)
		{
		case MedalType.None:
			if(_score > GameManager.Instance.bronzeThreshold)
			{
				_medal = MedalType.Bronze;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		case MedalType.Bronze:
			if(_score > GameManager.Instance.silverThreshold)
			{
				_medal = MedalType.Silver;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		case MedalType.Silver:
			if(_score > GameManager.Instance.goldThreshold)
			{
				_medal = MedalType.Gold;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Called every LateUpdate of speed play; drops Gold to Silver once GameTime passes
	/// goldThreshold, Silver to Bronze past silverThreshold and Bronze to None past
	/// bronzeThreshold, at most one step per frame.
	/// </summary>
	private void checkSpeedMedals()
	{
		float gameTime = GameManager.Instance.GameTime;
		switch(_medal)
		{
		case MedalType.Gold:
			if(gameTime > GameManager.Instance.goldThreshold)
			{
				_medal = MedalType.Silver;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		case MedalType.Silver:
			if(gameTime > GameManager.Instance.silverThreshold)
			{
				_medal = MedalType.Bronze;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		case MedalType.Bronze:
			if(gameTime > GameManager.Instance.bronzeThreshold)
			{
				_medal = MedalType.None;
				Messenger<MedalType>.Invoke("StatsMedalGiven", _medal);
			}
			break;
		}
	}
	
	/// <summary>
	/// Coroutine that rebuilds the default level save after a one-second wait.
	/// </summary>
	IEnumerator DelaySetUpInitialLevelsSave()
	{
		yield return new WaitForSeconds(1.0f);
		SetUpInitialLevelsSave();
		yield break;
	}
	
	/// <summary>
	/// Builds 32 blank entries with LevelId 1 to 32 in order, taking each type from its zone's
	/// table, so index equals LevelId - 1 throughout this class. The new list replaces the one in
	/// memory and is written out.
	/// </summary>
	private void SetUpInitialLevelsSave()
	{
		List<SaveLevel> tempLevels = new List<SaveLevel>();
		LevelTypes.LevelKinds[] zone;
		int levelCount = 1;
		for(int zn = 0; zn < ZONES;zn++)
		{
			switch(zn)
			{
				case 0:
					zone = LevelTypes.Zone1;
				break;
				case 1:
					zone = LevelTypes.Zone2;
				break;
				case 2:
					zone = LevelTypes.Zone3;
				break;
				case 3:
					zone = LevelTypes.Zone4;
				break;
				default:
					zone = LevelTypes.Zone4;
				break;

			}
			
			for(int levInZone = 0; levInZone < ZONE_LEVELS; levInZone++)
			{
				SaveLevel saveLevel = new SaveLevel();
				saveLevel.LevelId = levelCount;
				saveLevel.Type = zone[levInZone];
				saveLevel.Score = 0;
				saveLevel.LevelTime = 0;
				saveLevel.Percentage = 0;
				saveLevel.Hoops = 0;
				saveLevel.Stars = 0;
				saveLevel.Medal = MedalType.None;
				//start with empty hoop ids for collection
				saveLevel.HoopsCollectedIds = new List<int>();

				tempLevels.Add(saveLevel);
				
				levelCount++;
			}

		}


		_savedLevels = tempLevels;
		
		SerializeLevelsToXML(tempLevels);

	}
	
	
	private void SetUpInitialProgressionSave()
	{
		_savedProgression = new SaveProgression();
		_savedProgression.Zone = 0;
		_savedProgression.Level = 1;
		SerializeProgressionToXML(_savedProgression);
	}
	
	/// <summary>
	/// Marks zone 3 and level 32 as reached; called only when DebugUnlockAll is set.
	/// </summary>
	private void SetUpUnlockedProgressionSave()
	{
		_savedProgression = new SaveProgression();
		
		
		_savedProgression.Zone = 3;
		_savedProgression.Level = TOTAL_LEVELS;
		SerializeProgressionToXML(_savedProgression);
	}

	

	private void SetUpInitialSettingsSave()
	{
		_savedSettings = new SaveSettings();
		_savedSettings.MusicVolume = DEFAULT_MUSIC_LEVEL;
		_savedSettings.SfxVolume = DEFAULT_SFX_LEVEL;
		_savedSettings.PcMouseControl = DEFAULT_PCMOUSECONTROL;
		SerializeSettingsToXML(_savedSettings);
	}
	
	/// <summary>
	/// Zone is set first so the progression written inside SaveLevelUnlock already holds it; Level
	/// + 1 moves past the zone's final level, which LevelCompleteSave leaves locked.
	/// </summary>
	public void SaveZoneUnlock(int zoneId)
	{
		_savedProgression.Zone = zoneId;
		SaveLevelUnlock(Level + 1);
		SerializeProgressionToXML(_savedProgression);
	}
	
	public void SaveLevelUnlock(int levelId)
	{
		
		_savedProgression.Level = levelId;
		
		SerializeProgressionToXML(_savedProgression);
	}
	
	/// <summary>
	/// Merges the finished run into the level's save according to level type and returns whether it
	/// counts as a new best; disaster levels always do. levelId is 1-based.
	/// </summary>
	public bool LevelCompleteSave(int levelId)
	{
		bool saveAsNewHighestScore = false;
		int levIndex = levelId - 1;
		GameManager.LevelType gmLevelType = GameManager.Instance.LevelSettings.levelType;
		if(gmLevelType == GameManager.LevelType.Disaster)
		{
			_savedLevels[levIndex].Medal = MedalType.None;
			_savedLevels[levIndex].Percentage = 100;
			
			//save with changes
			SerializeLevelsToXML(_savedLevels);
			
			//always highest score (even if 0)
			saveAsNewHighestScore = true;
		}
		else if(gmLevelType == GameManager.LevelType.Normal)
		{
			bool saveToDisk = false;

			// Score with its medal, hoops and stars are each kept only when better, independently,
			// so one run can improve any of them; the list is written once if any changed.
			if(Score > _savedLevels[levIndex].Score)
			{
				_savedLevels[levIndex].Score = Score;
				_savedLevels[levIndex].Percentage = 100;
				
				_savedLevels[levIndex].Medal = Medal;
				saveAsNewHighestScore = true;
				saveToDisk = true;
			}
			
			if(HoopsCollected > _savedLevels[levIndex].Hoops)
			{
				
				_savedLevels[levIndex].Hoops = HoopsCollected;
				SaveLevel savedLevel = GetSavedLevel(levIndex);

				
				// The previously saved ids are appended to this run's list, and the combined list
				// becomes the saved one.
				List<int> ids = savedLevel.HoopsCollectedIds;
				foreach(int id in ids)
				{
					_hoopsCollectedIds.Add(id);
				}
				_savedLevels[levIndex].HoopsCollectedIds = _hoopsCollectedIds;
				saveToDisk = true;
			}

			if(StarsCollected > _savedLevels[levIndex].Stars)
			{
				_savedLevels[levIndex].Stars = StarsCollected;
				saveToDisk = true;
			}
			
			if(saveToDisk == true)
			{
				SerializeLevelsToXML(_savedLevels);
			}
			
		}
		else if(gmLevelType == GameManager.LevelType.Speed)
		{
			//speed level only score is time, but track medals for score out
			
			if( GameManager.Instance.GameTime  < _savedLevels[levIndex].LevelTime || _savedLevels[levIndex].LevelTime == 0) 
			{
				// A stored time of 0 means never finished, so any time beats it. Times keep two
				// decimals: 12.3456 becomes round(1234.56)/100 = 12.35.
				_savedLevels[levIndex].LevelTime = Mathf.Round(GameManager.Instance.GameTime * 100)/100;
				_savedLevels[levIndex].Medal = Medal;
				_savedLevels[levIndex].Percentage = 100;
				saveAsNewHighestScore = true;
				
				//save with changes
				SerializeLevelsToXML(_savedLevels);
			}
			
		}

		
		//unlock next levels
		if(levelId + 1 > _savedProgression.Level)
		{
			// Only reached when this level was the highest unlocked, so replays of earlier levels
			// never move progress; zone-final levels open the next zone through SaveZoneUnlock
			// instead.
			switch(levelId)
			{
			case 8:
			case 16:
			case 24:
			case 32:
				
				break;
			default:
				SaveLevelUnlock(levelId + 1);
				break;
			}

		}
		
		return saveAsNewHighestScore;
	}
	

	/// <summary>
	/// Each save is written whole: serialized to an XML string, stored under its PlayerPrefs key
	/// and flushed with PlayerPrefs.Save.
	/// </summary>
	public void SerializeLevelsToXML(List<SaveLevel> svLevels)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(List<SaveLevel>));

		StringBuilder sb = new StringBuilder(string.Empty);
		System.IO.StringWriter writer = new System.IO.StringWriter(sb);
		
		
		serializer.Serialize(writer, svLevels );

		
		PlayerPrefsLevelSave(writer);
		
		writer.Close();
	  
	}

	
	public void SerializeProgressionToXML(SaveProgression svProgression)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SaveProgression));

		StringBuilder sb = new StringBuilder(string.Empty);
		System.IO.StringWriter writer = new System.IO.StringWriter(sb);
		
		
		serializer.Serialize(writer, svProgression );

		
		PlayerPrefsProgSave(writer);

		writer.Close();
	  
	}
	
	public void SerializeSettingsToXML(SaveSettings svSettings)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SaveSettings));

		StringBuilder sb = new StringBuilder(string.Empty);
		System.IO.StringWriter writer = new System.IO.StringWriter(sb);
		
		
		serializer.Serialize(writer, svSettings );

		PlayerPrefsSettingsSave(writer);

		writer.Close();
	  
	}
	
	
	///###platform methods
	///
	///
	
	
	private void PlayerPrefsSettingsSave(System.IO.StringWriter sWriter)
	{
		
		PlayerPrefs.SetString(SETTINGS_SAVE, sWriter.ToString());
		PlayerPrefs.Save();
	}
	
	private void PlayerPrefsLevelSave(System.IO.StringWriter sWriter)
	{
		
		PlayerPrefs.SetString(LEVEL_SAVE, sWriter.ToString());
		PlayerPrefs.Save();
	}
	
	private void PlayerPrefsProgSave(System.IO.StringWriter sWriter)
	{
		
		PlayerPrefs.SetString(PROGRESSION_SAVE, sWriter.ToString());
		PlayerPrefs.Save();
	}
	
	
	private bool PlayerPrefsProgLoad()
	{
		// "empty" is the fallback for a missing key, so it marks an absent save.
		string prefString = PlayerPrefs.GetString(PROGRESSION_SAVE, "empty");
		if(prefString == "empty")
		{
			return false;
		}
		
		_savedProgression = DeserializeProgressionFromXML(prefString);
		return true;
	}
	
	
	
	private bool PlayerPrefsLevelLoad()
	{
		string prefString = PlayerPrefs.GetString(LEVEL_SAVE, "empty");
		if(prefString == "empty")
		{
			return false;
		}
		_savedLevels = DeserializeLevelsFromXML(prefString);
		return true;
	}
	
	private bool PlayerPrefsSettingsLoad()
	{
		string prefString = PlayerPrefs.GetString(SETTINGS_SAVE, "empty");
		if(prefString == "empty")
		{
			return false;
		}
		_savedSettings = DeserializeSettingsFromXML(prefString);

		return true;
	}
 
 
    /// <summary>
    /// Besides returning the list, this assigns _savedLevels directly. A null XmlResolver stops the
    /// reader from resolving external entities or DTDs.
    /// </summary>
    public List<SaveLevel> DeserializeLevelsFromXML(string levelString)
    {
		XmlSerializer serializer = new XmlSerializer(typeof(List<SaveLevel>));
		
		System.IO.StringReader fileStream = new System.IO.StringReader(levelString);
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(fileStream, readerSettings);
        
        _savedLevels = (List<SaveLevel>) serializer.Deserialize(xmlReader);

        xmlReader.Close();
        fileStream.Close();
 
        return _savedLevels;
    }
    
     public SaveProgression DeserializeProgressionFromXML(string progString)
    {
		XmlSerializer serializer = new XmlSerializer(typeof(SaveProgression));
		
		System.IO.StringReader fileStream = new System.IO.StringReader(progString);
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(fileStream, readerSettings);

        SaveProgression retrievedProgression = (SaveProgression) serializer.Deserialize(xmlReader);
        xmlReader.Close();
        fileStream.Close();
 
        return retrievedProgression;
    }
    
    
    public SaveSettings DeserializeSettingsFromXML(string settingsString)
    {
		XmlSerializer serializer = new XmlSerializer(typeof(SaveSettings));
		
		System.IO.StringReader fileStream = new System.IO.StringReader(settingsString);
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create(fileStream, readerSettings);

        SaveSettings retrievedSettings = (SaveSettings) serializer.Deserialize(xmlReader);
        xmlReader.Close();
        fileStream.Close();
 
        return retrievedSettings;
    }
    
    
    /// <summary>
    /// In the Intro scene requests to show are ignored while hiding still works. Showing restarts
    /// the ticker's animation before the object is activated.
    /// </summary>
    public void ShowFloppyFish(bool shouldShow)
    {
		if(Application.loadedLevelName == "Intro" && shouldShow)
		{
			return;
		}
		
		TextureTickerUI tex = FloppyFish.GetComponent<TextureTickerUI>();
		tex.enabled = shouldShow;
		if(shouldShow)
		{
			tex.ResetTicker();
		}
		FloppyFish.active = shouldShow;
    }
	
	/// <summary>
	/// Casts an int to enum T through Enum.ToObject, which does not check that the value is
	/// defined.
	/// </summary>
	public T NumToEnum<T>(int number)
	{
	    return (T) Enum.ToObject(typeof(T), number);
	}	
}
