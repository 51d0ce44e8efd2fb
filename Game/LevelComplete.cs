/*
 * Runs the level results screen. On first activation it fills the score, time, star, hoop and
 * medal fields, saves the level stats, plays the logo sound, unlocks trophies and then brings the
 * panel in; menu control is enabled only when that transition completes. A new high score or zone
 * unlock found while saving is shown later from Update, 1.5 or 0.5 seconds after saving. Vertical
 * input moves between Continue and Restart, and pressing select sets the GameManager exit state
 * and pops this screen.
 */
using System;
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public SpriteText scoreFieldLabel;
	
	public SpriteText scoreField;
	public SpriteText starsField;
	public SpriteText hoopsField;
	public SpriteText highScoreMsgField;
	public SpriteText zoneUnlockMsgField;
	public SimpleSprite medalSprite;

	public GameObject starsObject;
	public GameObject hoopsObject;
	public GameObject collectiblesBg;
	public GameObject highScoreBackground;
	public GameObject zoneUnlockBackground;
	public GameObject zoneUnlockPadlock;
	public GameObject perfectStarsBackground;
	public GameObject perfectHoopsBackground;
	public SpriteText perfectStarsMsgField;
	public SpriteText perfectHoopsMsgField;
	public Material bronzeMedal;
	public Material silverMedal;
	public Material goldMedal;

	public StandardButton[] MenuButtons;
	public AudioClip LogoSound;
	public AudioClip[] HighScoreSounds;
	public AudioClip[] ZoneUnlockSounds;

	/// <summary>
	/// Makes OnScreenActivated do its work only once even if the screen is activated again.
	/// </summary>
	private bool _hasBeenActivated;
	private float _showHighScoreTime;
    private float lastAxisV;
    private float lastAxisVPad;
	FTAudioManager _audioManager;
	
	/// <summary>
	/// Values must stay in the same order as MenuButtons, since the selected index is cast to this
	/// enum.
	/// </summary>
	enum MenuItem{
		Continue,
		Restart,
		Max
	}
	
	private int _lastSelectedItem;
	private int _selectedItem;
	private bool showInstructions = false;
	private InputManager _inputManager;
	private UIPanel _panel;
	private GameManager.States _exitState;
	private bool _isHighScore;
	private bool _haveUnlockedZone;
	private float _showZoneUnlockTime;

	
	private int SelectedItem{
		get{
			return _selectedItem;
		}
		set{
			// Out-of-range values are ignored rather than clamped, so navigating past either end
			// leaves the selection unchanged.
			if(value >=0 && value<MenuButtons.Length){
				_lastSelectedItem =  _selectedItem;
				_selectedItem = value;
				RefreshCursor();
			}
		}
	}
	
	private void Awake(){
		_inputManager = FTCore.Instance.InputManager;
		_audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<FTAudioManager>();
		_panel = GetComponent<UIPanel>();
		_panel.controlIsEnabled = false;
	}
	
	private void Update() {
		bool fireSelection = false;
		if(_panel.controlIsEnabled){
			// UIVertical above zero moves down the list while UIVerticalPad below zero does, so
			// the two axes use opposite signs; each fires only on the frame the value crosses
			// zero.
			if(_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0 && lastAxisV <= 0){SelectedItem+=1;}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0 && lastAxisVPad >= 0){SelectedItem+=1;}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0 && lastAxisV >= 0){SelectedItem-=1;}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0 && lastAxisVPad <= 0){SelectedItem-=1;}
			else if(_inputManager.GetButtonDown(InputManager.Controls.UISelect)) 
            {
				MenuButtons[_selectedItem].Pressed();
				// Any index without a matching MenuItem case presses the button but leaves
				// fireSelection false.
				switch(NumToEnum<MenuItem>(_selectedItem)){
				case MenuItem.Continue:
					_exitState = GameManager.States.NextLevel;
					fireSelection = true;
					break;
				case MenuItem.Restart:
					_exitState = GameManager.States.RequestRestart;
					fireSelection = true;
					break;
				}
			}
			lastAxisV = _inputManager.GetAxis(InputManager.Controls.UIVertical);
            lastAxisVPad = _inputManager.GetAxis(InputManager.Controls.UIVerticalPad);
		}
		// FTCore time is compared against the deadline set in SaveStats; clearing the flag makes
		// each award show once.
		if (_isHighScore && (FTCore.Instance.Time > _showHighScoreTime))
		{
			ShowHighScoreAward();
			_isHighScore = false;
		}
		if (_haveUnlockedZone && (FTCore.Instance.Time > _showZoneUnlockTime))
		{
			ShowZoneUnlockMsg();
			_haveUnlockedZone = false;
		}
		// Control is turned off before leaving so a second select press can't fire during the
		// exit.
		if(fireSelection){
			_panel.controlIsEnabled = false;
			ExitScreen();
		}
	}
	
	public void OnScreenActivated() {
		if (!_hasBeenActivated)
		{
			_hasBeenActivated = true;
			CreateMenu();
			PopulateFields();
			SaveStats();

			// play logo whoosh
			float vol = StatsManager.Instance.SfxLevel; 
			// Volume comes straight from the SFX level setting; the award sounds later play at 70
			// percent of it.
			_audioManager.Play(LogoSound, Camera.main.transform.position, vol, 1.0f, false);
			
			// play optional awards based on completed levels
			StatsManager stats = StatsManager.Instance;
			stats.CheckTrickyTrophies();
			if (GameManager.Instance.IsNormalLevel)
			{
				// check for perfect scores
				if (stats.Stars == 0)
				{
					perfectStarsBackground.active = true;
					perfectStarsMsgField.Text = Locale.Text(Locale.L.PERFECT_SCORE);
				}
				if (stats.Hoops == 0)
				{
					perfectHoopsBackground.active = true;
					perfectHoopsMsgField.Text = Locale.Text(Locale.L.PERFECT_SCORE);
				}
				if (stats.Stars == 0 && stats.Hoops == 0)
				{
					// unlock the 'Level perfected' trophy
					TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AllItemsInLevel);
				}
				// end perfect score block
				
				switch (GameManager.Instance.LevelSettings.levelId)
				{
				// Level ids 8, 16 and 24 each unlock one region trophy; other ids unlock none
				// here.
				case 8:
					TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AmericaDone);
					break;
				case 16:
					TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AsiaDone);
					break;
				case 24:
					TrophyManager.Instance.TrophyUnlocked(TrophyManager.Trophies.AfricaDone);
					break;
				}
			}

			// show menu buttons
			Invoke("StartShowMenu", 0);
		}
	}

	private void SaveStats()
	{
		// get stats
		StatsManager stats = StatsManager.Instance;
		// save level stats
		_isHighScore = stats.LevelCompleteSave(GameManager.Instance.LevelSettings.levelId); 
		if (_isHighScore)
		{
			_showHighScoreTime = FTCore.Instance.Time + 1.5f;
		}

		// make sure we are playing in correct zone
		if (stats.ZoneBeingPlayed == stats.Zone && stats.Zone != 3)
		{
			// check for unlocking new zone
			_haveUnlockedZone = stats.HasUnlockedNextZone(stats.Zone);
			if (_haveUnlockedZone)
			{
				// unlock new zone
				int newZone = stats.Zone + 1;
				stats.SaveZoneUnlock(newZone);
				switch (newZone)
				{
				case 1:
						GameManager.Instance.LevelSettings.nextLevel = "2.0"; break;
				case 2:
						GameManager.Instance.LevelSettings.nextLevel = "3.0"; break;
				case 3:
						GameManager.Instance.LevelSettings.nextLevel = "4.0"; break;
				case 4:
						GameManager.Instance.LevelSettings.nextLevel = "End"; break;
				}
				_showZoneUnlockTime = FTCore.Instance.Time + 0.5f;
			}
		}
	}

	private void StartShowMenu()
	{
		// The delegate is registered before the transition starts so its completion is caught; it
		// then enables control.
		_panel.AddTempTransitionDelegate( new UIPanel.TransitionCompleteDelegate(ShowMenuDelegate));
		_panel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);

	}
	
	private void ShowMenuDelegate(UIPanelBase panel, EZTransition transition)
	{
		_panel.controlIsEnabled = true;
	}
	
	public void OnScreenDeactivated() {
	}
	
	private void ExitScreen()
	{
		GameManager.Instance.State = _exitState;
		// The state is set before the pop so GameManager already holds NextLevel or
		// RequestRestart.
		StartCoroutine(FTScreenManager.Instance.Pop(false, true));
	
	}

	private bool IsNextZoneUnlocked()
	{
		return false;
	}

	private void ShowHighScoreAward()
	{
		int zone = StatsManager.Instance.ZoneBeingPlayed;
		float vol = 0.7f * StatsManager.Instance.SfxLevel; 
		// HighScoreSounds and ZoneUnlockSounds need an entry for every zone index that
		// ZoneBeingPlayed can take.
		_audioManager.Play(HighScoreSounds[zone], Camera.main.transform.position, vol, 1.0f, false);
		highScoreBackground.active = true;
		if (GameManager.Instance.IsSpeedLevel)
		{
			highScoreMsgField.Text = Locale.Text(Locale.L.FAST_SCORE);
		}
		else
		{
			highScoreMsgField.Text = Locale.Text(Locale.L.HIGH_SCORE);
		}
		ScaleBg(highScoreBackground, highScoreMsgField.gameObject);
	}

	private void ScaleBg(GameObject textBg, GameObject textHolder)
	{
		// scale highscoreBG to fit highScoreMsgField
		Vector3 pos = textBg.transform.position;
		pos.x = textHolder.renderer.bounds.center.x;
		textBg.transform.position = pos;
		Vector3 scale = textBg.transform.localScale;
		// Width scale is the distance from the text's origin to its right edge divided by 58, e.g.
		// 116 units gives a scale of 2.
		scale.x = (textHolder.renderer.bounds.max.x - textHolder.transform.position.x) / 58;
		textBg.transform.localScale = scale;
	}

	private void ShowZoneUnlockMsg()
	{
		int zone = StatsManager.Instance.ZoneBeingPlayed;
		float vol = 0.7f * StatsManager.Instance.SfxLevel; 
		_audioManager.Play(ZoneUnlockSounds[zone], Camera.main.transform.position, vol, 1.0f, false);
		zoneUnlockBackground.active = zoneUnlockPadlock.active = true;
		zoneUnlockMsgField.Text = Locale.Text(Locale.L.ZONE_UNLOCKED_MSG);
	}

	private void PopulateFields()
	{
		StatsManager stats = StatsManager.Instance;
		scoreFieldLabel.Text = Locale.Text(Locale.L.RESULTS_SCORE);
		highScoreBackground.active = false;
		zoneUnlockBackground.active = zoneUnlockPadlock.active = false;
		perfectStarsBackground.active = false;
		perfectHoopsBackground.active = false;

		if (GameManager.Instance.IsSpeedLevel)
		{
			hoopsObject.SetActiveRecursively(false);
			starsObject.active = false;
			collectiblesBg.active = false; 
			
			// move score field text down to center and change label to "Time"
			Vector3 pos = scoreFieldLabel.gameObject.transform.position;
			// Speed levels have no collectible rows, so the score label and value drop 100 units
			// and the label changes to Time.
			pos.y -= 100;
			scoreFieldLabel.gameObject.transform.position = pos;
			pos = scoreField.gameObject.transform.position;
			pos.y -= 100;
			scoreField.gameObject.transform.position = pos;
			scoreFieldLabel.Text = Locale.Text(Locale.L.RESULTS_TIME);
			
			// Rounds to two decimals: 12.3456 becomes 1235 / 100, shown as "12.35s".
			float time = Mathf.Round((GameManager.Instance.GameTime * 100))/100;
			scoreField.Text = time.ToString() + "s";
		}
		else
		{
			scoreField.Text = stats.Score.ToString();
			starsField.Text = stats.StarsCollected.ToString();
			hoopsField.Text = stats.HoopsCollected.ToString();
		}
		// medal
		medalSprite.renderer.enabled = true;
		TrophyManager trophies = TrophyManager.Instance;
		GameManager gm = GameManager.Instance;
		
		switch (stats.Medal)
		{
		case StatsManager.MedalType.Bronze:
			medalSprite.renderer.sharedMaterial = bronzeMedal;
			break;
		case StatsManager.MedalType.Silver:
			medalSprite.renderer.sharedMaterial = silverMedal;
			break;
		// Gold also unlocks a trophy, SpeedGold on speed levels and Gold otherwise; None hides the
		// medal sprite.
		case StatsManager.MedalType.Gold:
			medalSprite.renderer.sharedMaterial = goldMedal;
			if (gm.IsSpeedLevel)
			{
				trophies.TrophyUnlocked(TrophyManager.Trophies.SpeedGold);
			}
			else
			{
				trophies.TrophyUnlocked(TrophyManager.Trophies.Gold);
			}
			break;
		case StatsManager.MedalType.None:
			medalSprite.renderer.enabled = false;
			break;
		default:
			break;
		}
	}
	
	private void CreateMenu(){
		// The setter rejects -1, so this call only resets _lastSelectedItem; ResetItems then
		// selects item 0 on a later frame without deselecting anything.
		_lastSelectedItem = -1;
		SelectedItem = -1;
		Invoke("ResetItems", 0);
	}
	
	private void ResetItems()
	{
		SelectedItem = 0;
	}
	
	private void HideMenu()
	{
		foreach (StandardButton btn in MenuButtons)
		{
			btn.gameObject.active = false;
		}
	}
	
	private void RefreshCursor(){
		// Skips DeSelect when nothing was selected before or when the selection did not change.
		if(!(_selectedItem == _lastSelectedItem || _lastSelectedItem == -1)){
			MenuButtons[_lastSelectedItem].DeSelect();
		}
		if(_selectedItem != -1){
			MenuButtons[_selectedItem].Select();
		}
	}
	
	public T NumToEnum<T> (int number) {
		// Enum.ToObject accepts any integer, so an index with no named value gives an unnamed enum
		// value that matches no case.
		return (T) System.Enum.ToObject(typeof(T), number);
	}
}
