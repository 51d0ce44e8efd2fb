/*
 * Drives the main menu's camera and input. Each frame, Update reads the UI axes and buttons,
 * compares them with the previous frame's readings to catch new presses, and branches on two
 * states: MenuState for the top-level items and their sections, and MenuPlayState for choosing
 * zones and levels on the globe. Navigation moves one shared camera object with iTween tweens. An
 * iTween oncomplete callback or a short coroutine then sets the next state, so input stays blocked
 * while a Transition state is active. Start may restore a menu state or a level from FTCore's menu
 * defaults, and choosing a level zooms in, fades the music and loads that level's scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{		
	#region FIELDS

	// Moving along to an item and zooming in and out on it
	public float zoomOutZ = -1200f;
	public float zoomInZ = -600f;

	/// <summary>
	/// zoomDownTime is the length of every zoom tween, and several coroutine waits are derived from
	/// it, so changing it changes when input is re-enabled.
	/// </summary>
	public float zoomDownTime = 0.4f;
	public float moveAlongTime = 1.2f;
	
	public iTween.EaseType easeTypeZoomOut = iTween.EaseType.spring;
	public iTween.EaseType easeTypeMoveAlong = iTween.EaseType.easeInOutQuad;
	public iTween.EaseType easeTypeZoomIn = iTween.EaseType.spring;
	
	/// <summary>
	/// Item order must match MenuButtons and the first four MenuStates values, because the current
	/// index is used both as a button index and, through NumToEnum, as a state.
	/// </summary>
	public GameObject[] MenuItems;
	
	// Zooming into different stage of the globe mode and the section of the menu
	public int GlobeZoom1 = -400;
	public int GlobeZoom2 = -200;
	
	/// <summary>
	/// Camera z reached when entering each section; only z changes, so the camera keeps the x and y
	/// of the item it rests on.
	/// </summary>
	public int SectionZoomScores = -200;
	public int SectionZoomSettings = -200;
	public int SectionZoomCredits = -200;
	
	public Vector3 CamStartPos;
	
	
	
	public GameObject Globe;
	private GlobeManager _globeManager;
	
	private InputManager _inputManager;
	
	/// <summary>
	/// Axis readings from the end of the previous Update. A press counts only when the current
	/// reading crosses zero relative to these, so holding a direction does not repeat every frame.
	/// </summary>
	private float lastAxisH;
	private float lastAxisV;
	private float lastAxisHPad;
	private float lastAxisVPad;
	
	/// <summary>
	/// Camera z targeted by levelSelectZoom after a level is chosen.
	/// </summary>
	public int zoomLevelScreen;
	public GameObject levInfoScreen;
	
	/// <summary>
	/// Tween delay and extra wait read by ZoomInOnZone; it is non-zero only during the level jump
	/// made in zoomIn.
	/// </summary>
	private float _zoneZoomDelay = 0.0f;
	
	/// <summary>
	/// Zone and level parsed by JumpToSelectedLevel and applied to the globe on the next zoomIn,
	/// which then clears _shouldJump.
	/// </summary>
	private int _jumpZoneIndex;
	private int _jumpLevelIndex;
	private bool _shouldJump = false;
	
	/// <summary>
	/// _aliasBlur keeps the blur radius found at Start, so changeToItem can restore it after
	/// setting it to zero for items 2 and 3.
	/// </summary>
	private AntialiasingAsPostEffect _uiAntialiasing;
	private float _aliasBlur;
	
	/// <summary>
	/// Set in Start when the defaults ask for Credits; zoomIn then goes straight into the credits
	/// section and clears it.
	/// </summary>
	private bool _jumpIntoCredits = false;
	private float _creditsDelay = 0.0f;
	
	/// <summary>
	/// Makes Update apply the loaded music, effects and globe settings only once, on the first
	/// frame where stats are loaded.
	/// </summary>
	private bool _statsApplied = false;
	
	
	public GameObject MenuCamGo;
	
	public StandardButton[] MenuButtons;
	
	// The index of the current button
	private int _index;
	
	public int Index
	{
		get { return _index; }
		set { _index = value; }
	}
	
	// Current state of the menu
	private MenuStates _menuState = MenuStates.Transition;
	
	public MenuStates MenuState 
	{
		get { return _menuState; }
		set { _menuState = value; }
    }
	
	/// <summary>
	/// A separate state for the globe flow; while it is anything but Unselected, the top-level item
	/// input in Update is skipped.
	/// </summary>
	private MenuPlayStates _menuPlayState = MenuPlayStates.Unselected;
	
	public MenuPlayStates MenuPlayState
	{
		get { return _menuPlayState; }
		set { _menuPlayState = value; }
	}
	
	#endregion
	
	#region AUDIO
	
	
	/// <summary>
	/// Delay before the zoom-in tween that zoomIn starts after moving to an item.
	/// </summary>
	public float zoomDownDelay = 0.0f;
	
	/// <summary>
	/// Arrays are played through AudioPlayRandom, which picks one clip per call; single clips go
	/// through AudioPlaySingle, which skips null.
	/// </summary>
	public AudioClip[] AudioTransition;
	public AudioClip[] AudioWorldScroll;
	public AudioClip[] AudioLevelScroll;
	public AudioClip AudioZoomIn;
	public AudioClip AudioZoomOut;
	public AudioClip AudioUIBack;
	public AudioClip AudioUISelected;
	public AudioClip AudioUILevelSelected;
	
	public GameObject AudioManager;
	
	#endregion
	
	
	[NonSerialized]
	private static MainMenuManager _instance = null;
	
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static MainMenuManager Instance
	{
		get { return _instance; }
	}
	
	public HighScoresManager highScoresManager;
	public CreditsManager creditsManager;
	public SettingsPage settingsPage;
	public ButtonPrompts buttonPrompts;
	public GameObject CompletedStars;
	public ExitGameMenu ExitMenu;
	public AudioSource AudioEffectSource;
	public AudioSource MusicSource;
	
	// Menu States
	public enum MenuStates
	{
		Play, // 0
		Scores, // 1
		Settings, // 2
		Credits, // 3
		
		// Level Select Options
		ScoresIn, // 4
		SettingsIn, // 5
		CreditsIn, // 6
		
		Transition, // 7
		Zoom // 8
	}
	
	/// <summary>
	/// Transition ignores all globe input. ZoneSelect and LevelSelect are the two globe depths, and
	/// ExitMenu ignores all input in Update.
	/// </summary>
	public enum MenuPlayStates
	{
		Transition, // 0
		Unselected, // 1
		ZoneSelect, // 2
		LevelSelect, // 3
		ExitMenu // 4
	}
	
	private void Awake()
	{
		// Registers the static Instance before any Start runs.
		_instance = this;
		
		_inputManager = FTCore.Instance.InputManager;
		
		// Each table is [level index, option] with 8 levels and 2 options per zone. A level's Next
		// entries are the directions that advance to the next level, and its Prev entries the ones
		// that go back; None fills an unused option.
		_zone1DotNext = new DotDirections[8, 2];
		_zone1DotPrev = new DotDirections[8, 2];
		
		_zone2DotNext = new DotDirections[8, 2];
		_zone2DotPrev = new DotDirections[8, 2];
		
		_zone3DotNext = new DotDirections[8, 2];
		_zone3DotPrev = new DotDirections[8, 2];
		
		_zone4DotNext = new DotDirections[8, 2];
		_zone4DotPrev = new DotDirections[8, 2];
		
		// zone 1 Next
		_zone1DotNext[0, 0] = DotDirections.Right; _zone1DotNext[0, 1] = DotDirections.None;
		_zone1DotNext[1, 0] = DotDirections.Down; _zone1DotNext[1, 1] = DotDirections.Right;
		_zone1DotNext[2, 0] = DotDirections.Down; _zone1DotNext[2, 1] = DotDirections.Left;
		_zone1DotNext[3, 0] = DotDirections.Down; _zone1DotNext[3, 1] = DotDirections.Left;
		_zone1DotNext[4, 0] = DotDirections.Left; _zone1DotNext[4, 1] = DotDirections.None;
		_zone1DotNext[5, 0] = DotDirections.Up; _zone1DotNext[5, 1] = DotDirections.Left;
		_zone1DotNext[6, 0] = DotDirections.Up; _zone1DotNext[6, 1] = DotDirections.Right;
		_zone1DotNext[7, 0] = DotDirections.Right; _zone1DotNext[7, 1] = DotDirections.None;
		
		// zone 1 Prev
		_zone1DotPrev[0, 0] = DotDirections.Left; _zone1DotPrev[0, 1] = DotDirections.None;
		_zone1DotPrev[1, 0] = DotDirections.Left; _zone1DotPrev[1, 1] = DotDirections.None;
		_zone1DotPrev[2, 0] = DotDirections.Up; _zone1DotPrev[2, 1] = DotDirections.Right;
		_zone1DotPrev[3, 0] = DotDirections.Up; _zone1DotPrev[3, 1] = DotDirections.Right;
		_zone1DotPrev[4, 0] = DotDirections.Right; _zone1DotPrev[4, 1] = DotDirections.Up;
		_zone1DotPrev[5, 0] = DotDirections.Down; _zone1DotPrev[5, 1] = DotDirections.Right;
		_zone1DotPrev[6, 0] = DotDirections.Down; _zone1DotPrev[6, 1] = DotDirections.None;
		_zone1DotPrev[7, 0] = DotDirections.Left; _zone1DotPrev[7, 1] = DotDirections.Down;
		
		// zone 2 Next
		_zone2DotNext[0, 0] = DotDirections.Up; _zone2DotNext[0, 1] = DotDirections.Left;
		_zone2DotNext[1, 0] = DotDirections.Left; _zone2DotNext[1, 1] = DotDirections.Down;
		_zone2DotNext[2, 0] = DotDirections.Down; _zone2DotNext[2, 1] = DotDirections.None;
		_zone2DotNext[3, 0] = DotDirections.Right; _zone2DotNext[3, 1] = DotDirections.Down;
		_zone2DotNext[4, 0] = DotDirections.Right; _zone2DotNext[4, 1] = DotDirections.Down;
		_zone2DotNext[5, 0] = DotDirections.Left; _zone2DotNext[5, 1] = DotDirections.Down;
		_zone2DotNext[6, 0] = DotDirections.Left; _zone2DotNext[6, 1] = DotDirections.None;
		_zone2DotNext[7, 0] = DotDirections.Up; _zone2DotNext[7, 1] = DotDirections.Left;
		
		// zone 2 Prev
		_zone2DotPrev[0, 0] = DotDirections.Down; _zone2DotPrev[0, 1] = DotDirections.Right;
		_zone2DotPrev[1, 0] = DotDirections.Right; _zone2DotPrev[1, 1] = DotDirections.None;
		_zone2DotPrev[2, 0] = DotDirections.Up; _zone2DotPrev[2, 1] = DotDirections.Right;
		_zone2DotPrev[3, 0] = DotDirections.Left; _zone2DotPrev[3, 1] = DotDirections.Up;
		_zone2DotPrev[4, 0] = DotDirections.Left; _zone2DotPrev[4, 1] = DotDirections.None;
		_zone2DotPrev[5, 0] = DotDirections.Up; _zone2DotPrev[5, 1] = DotDirections.None;
		_zone2DotPrev[6, 0] = DotDirections.Right; _zone2DotPrev[6, 1] = DotDirections.Up;
		_zone2DotPrev[7, 0] = DotDirections.Right; _zone2DotPrev[7, 1] = DotDirections.Down;

		// zone 3 Next
		_zone3DotNext[0, 0] = DotDirections.Right; _zone3DotNext[0, 1] = DotDirections.Down;
		_zone3DotNext[1, 0] = DotDirections.Right; _zone3DotNext[1, 1] = DotDirections.Down;
		_zone3DotNext[2, 0] = DotDirections.Left; _zone3DotNext[2, 1] = DotDirections.Down;
		_zone3DotNext[3, 0] = DotDirections.Left; _zone3DotNext[3, 1] = DotDirections.Down;
		_zone3DotNext[4, 0] = DotDirections.Left; _zone3DotNext[4, 1] = DotDirections.Up;
		_zone3DotNext[5, 0] = DotDirections.Left; _zone3DotNext[5, 1] = DotDirections.Up;
		_zone3DotNext[6, 0] = DotDirections.Left; _zone3DotNext[6, 1] = DotDirections.Up;
		_zone3DotNext[7, 0] = DotDirections.Right; _zone3DotNext[7, 1] = DotDirections.None;
		
		// zone 3 Prev
		_zone3DotPrev[0, 0] = DotDirections.Left; _zone3DotPrev[0, 1] = DotDirections.None;
		_zone3DotPrev[1, 0] = DotDirections.Left; _zone3DotPrev[1, 1] = DotDirections.Up;
		_zone3DotPrev[2, 0] = DotDirections.Up; _zone3DotPrev[2, 1] = DotDirections.None;
		_zone3DotPrev[3, 0] = DotDirections.Right; _zone3DotPrev[3, 1] = DotDirections.Up;
		_zone3DotPrev[4, 0] = DotDirections.Right; _zone3DotPrev[4, 1] = DotDirections.None;
		_zone3DotPrev[5, 0] = DotDirections.Right; _zone3DotPrev[5, 1] = DotDirections.Down;
		_zone3DotPrev[6, 0] = DotDirections.Right; _zone3DotPrev[6, 1] = DotDirections.Down;
		_zone3DotPrev[7, 0] = DotDirections.Left; _zone3DotPrev[7, 1] = DotDirections.Down;

		// zone 4 Next
		_zone4DotNext[0, 0] = DotDirections.Right; _zone4DotNext[0, 1] = DotDirections.Down;
		_zone4DotNext[1, 0] = DotDirections.Left; _zone4DotNext[1, 1] = DotDirections.Down;
		_zone4DotNext[2, 0] = DotDirections.Left; _zone4DotNext[2, 1] = DotDirections.Down;
		_zone4DotNext[3, 0] = DotDirections.Left; _zone4DotNext[3, 1] = DotDirections.Up;
		_zone4DotNext[4, 0] = DotDirections.Left; _zone4DotNext[4, 1] = DotDirections.Up;
		_zone4DotNext[5, 0] = DotDirections.Left; _zone4DotNext[5, 1] = DotDirections.Up;
		_zone4DotNext[6, 0] = DotDirections.Right; _zone4DotNext[6, 1] = DotDirections.Up;
		_zone4DotNext[7, 0] = DotDirections.Right; _zone4DotNext[7, 1] = DotDirections.Up;
		
		// zone 4 Prev
		_zone4DotPrev[0, 0] = DotDirections.Left; _zone4DotPrev[0, 1] = DotDirections.None;
		_zone4DotPrev[1, 0] = DotDirections.Up; _zone4DotPrev[1, 1] = DotDirections.None;
		_zone4DotPrev[2, 0] = DotDirections.Right; _zone4DotPrev[2, 1] = DotDirections.Up;
		_zone4DotPrev[3, 0] = DotDirections.Right; _zone4DotPrev[3, 1] = DotDirections.None;
		_zone4DotPrev[4, 0] = DotDirections.Right; _zone4DotPrev[4, 1] = DotDirections.Down;
		_zone4DotPrev[5, 0] = DotDirections.Right; _zone4DotPrev[5, 1] = DotDirections.Down;
		_zone4DotPrev[6, 0] = DotDirections.Left; _zone4DotPrev[6, 1] = DotDirections.Down;
		_zone4DotPrev[7, 0] = DotDirections.Left; _zone4DotPrev[7, 1] = DotDirections.Down;
		
		// Test if complete the game
		if(StatsManager.Instance.HasCompletedGame())
		{
			StatsManager.Instance.HasWatchedEndMovie = true;
		}
	}
	
	// Use this for initialization
	private void Start ()
	{
		// With no menu items, everything below is skipped, including the globe lookup, the stats
		// of the UI camera and the first camera move.
		if(MenuItems.Length == 0)
		{
			return;
		}
		
		_globeManager = Globe.GetComponent<GlobeManager>();
		
		// Clearing only depth lets the UI camera draw over what earlier cameras rendered.
		FTCore.Instance.UICamera.clearFlags = CameraClearFlags.Depth;
		
		_uiAntialiasing = FTCore.Instance.UICamera.GetComponent<AntialiasingAsPostEffect>();
		_aliasBlur = _uiAntialiasing.blurRadius;
		
		_jumpIntoCredits = false;
		
		MenuMessage defaults = FTCore.Instance.MenuDefaults;
		if(defaults != null)
		{
			// The restored state also becomes the item index, so it only lines up with an item
			// when it is one of the first four states.
			_menuState = defaults.NextMenuState;
			_index = (int)_menuState;
			
			if(_menuState == MenuStates.Credits)
			{
				_jumpIntoCredits = true;
			}
			
			string nextLevel = defaults.NextLevel;
			// A level name means the menu should reopen on that level; the jump itself happens in
			// zoomIn, which changeToItem below triggers.
			if(nextLevel != null)
			{
				JumpToSelectedLevel(nextLevel);
				buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.SelectBack);
			}
			else
			{
				buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Select);
			}	
		}
		else
		{
			_index = 0;
			buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Select);
		}
		
		// Places the camera at the zoomed-out depth over the starting item, so the first
		// changeToItem only zooms in rather than travelling.
		Vector3 startPos = MenuItems[_index].transform.position;
		startPos.z = zoomOutZ;
		MenuCamGo.transform.position = startPos;
		
		changeToItem(_index);
	}
	
	/// <summary>
	/// Expects the first character to be the zone number counted from 1 and the third to be the
	/// level index. For example, a name starting "3" with "4" as its third character gives zone
	/// index 2 and level index 4. A shorter name makes Substring throw, and a non-digit makes
	/// Convert.ToInt16 throw.
	/// </summary>
	private void JumpToSelectedLevel(string levelName)
	{
		// The play state is set at once, so Update treats input as level selection, but the camera
		// only moves there when zoomIn sees _shouldJump.
		MenuPlayState = MenuPlayStates.LevelSelect;
		_jumpZoneIndex = Convert.ToInt16(levelName.Substring(0, 1)) - 1;
		_jumpLevelIndex = Convert.ToInt16(levelName.Substring(2, 1));
		_shouldJump = true;
	}
	
	// global values for controlling dotboard nav delay
	bool _globeScrollPause = false;
	float _globeScrollPauseTime;
	
	bool _navScrollPause = false;
	float _navScrollPauseTime;
	
	
	/// <summary>
	/// Per-zone direction tables filled in Awake and read in the level-select branch of Update,
	/// indexed by the globe's LevelIndex.
	/// </summary>
	DotDirections[,] _zone1DotNext;
	DotDirections[,] _zone1DotPrev;
	
	DotDirections[,] _zone2DotNext;
	DotDirections[,] _zone2DotPrev;
	
	DotDirections[,] _zone3DotNext;
	DotDirections[,] _zone3DotPrev;
	
	DotDirections[,] _zone4DotNext;
	DotDirections[,] _zone4DotPrev;
	
	// Update is called once per frame
	private void Update ()
	{
		// delay control
		if (_globeScrollPause && FTCore.Instance.Time > _globeScrollPauseTime)
		{
			_globeScrollPause = false;
		}
		
		if (_navScrollPause && FTCore.Instance.Time > _navScrollPauseTime)
		{
			_navScrollPause = false;
		}
		
		// Done here rather than in Start because stats may finish loading after the menu starts.
		if(StatsManager.Instance.HaveLoadedStats && _statsApplied==false)
		{
			SetMenuMusicVol(StatsManager.Instance.MusicLevel);
			AudioEffectSource.volume = StatsManager.Instance.SfxLevel;
			
			_globeManager.checkDisasterPatches();
	
			_statsApplied = true;
		}
		
		
		// All input is ignored here while the exit menu is open.
		if(MenuPlayState == MenuPlayStates.ExitMenu)
		{
			// do nothing
		}
		else if(MenuPlayState == MenuPlayStates.Unselected)
		{
			// True only on the first frame of a press, so the settings page can treat a new press
			// differently from a held one.
			bool lastInput;
			
			// Update
			if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0 || _inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) > 0)
			{
				// High Scores
				if(MenuState == MenuStates.ScoresIn)
				{
					// do nothing
				}

				
				// Settings - Scroll Right
				else if(MenuState == MenuStates.SettingsIn)
				{
					if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0)
					{
						lastInput = lastAxisH <= 0;
					}
					else
					{
						lastInput = lastAxisHPad <= 0;
					}
					
					settingsPage.increaseSetting(lastInput);
				}
				
				
				// Credits
				else if(MenuState == MenuStates.CreditsIn)
				{
					// do nothing
				}
				else
				{
                    // Moves to the next item only on a new press of whichever axis is active.
                    // nextItem also refuses while the 0.5 s nav pause runs.
                    if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0)
					{
						if(lastAxisH <= 0)
						{
							nextItem();
						}
					}
					else
					{
						if(lastAxisHPad <= 0)
						{
							nextItem();
						}
					}
				}
				
			}
			
			else if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0 || _inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) < 0)
			{
                // High Scores
                if(MenuState == MenuStates.ScoresIn)
				{
					// do nothing
				}
				
				// Settings - Scroll Left
                else if(MenuState == MenuStates.SettingsIn)
				{
					if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0)
					{
						lastInput = lastAxisH >= 0;
					}
					else
					{
						lastInput = lastAxisHPad >= 0;
					}
					settingsPage.decreaseSetting(lastInput);
				}
				
				// Credits
				else if(MenuState == MenuStates.CreditsIn)
				{
					// do nothing
				}
				else
				{
                    if(_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0)
					{
						if(lastAxisH >= 0)
						{
							prevItem();
						}
					}
					else
					{
						if(lastAxisHPad >= 0)
						{
							prevItem();
						}
					}
				}
			}
			
            // UI Vertical axis for settings.
            if((_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0 && lastAxisV <= 0) || 
				(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0 && lastAxisVPad <= 0))
            {
                if(MenuState == MenuStates.SettingsIn)
			    {
                    settingsPage.nextSetting();
			    }
            }
            else if((_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0 && lastAxisV >= 0) || 
				(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0 && lastAxisVPad >= 0))
            {
                if(MenuState == MenuStates.SettingsIn)
                {
                    settingsPage.prevSetting();
                }
            }
			
			
			// Select
			else if(_inputManager.GetButtonDown(InputManager.Controls.UISelect))
			{
				// Blocks Select while the camera is still moving to an item, because arrivedAtItem
				// only sets a real state when the move ends.
				if(MenuState == MenuStates.Transition)
				{
					return;	
				}
				
				// Level select options
				switch(MenuState)
				{
					// Play does not change MenuState; ZoomInOnGlobe puts MenuPlayState into
					// Transition and later ZoneSelect, which moves input to the globe branch.
					case MenuStates.Play:
						// If in preview position zoom in on item
						MenuButtons[Index].Pressed();
						fadeOutMenu();
						AudioPlaySingle(AudioZoomIn);
						ZoomInOnGlobe();
						buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.SelectBack);
						break;
					
					case MenuStates.Scores:
						// If in preview position zoom in on item
						MenuButtons[Index].Pressed();
						fadeOutMenu();
						AudioPlaySingle(AudioZoomIn);
						GoToScores();
						
						_menuState = MenuStates.ScoresIn;
						buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Back);
						break;
					
					case MenuStates.Settings:
						MenuButtons[Index].Pressed();
						fadeOutMenu();
						AudioPlaySingle(AudioZoomIn);
						GoToSettings();
						
						_menuState = MenuStates.SettingsIn;
						buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Back);
						break;
					
					case MenuStates.Credits:
						MenuButtons[Index].Pressed();
						fadeOutMenu();
						AudioPlaySingle(AudioZoomIn);
						GoToCredits();
						
						_menuState = MenuStates.CreditsIn;
						buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Back);
						break;

					default:	
						break;
				}
			}
			
			// Cancel
			else if(_inputManager.GetButtonDown(InputManager.Controls.UICancel))
			{
				// Backing out switches the In state to its resting state before ZoomOutOfSection
				// runs, which is why that method tests for Credits rather than CreditsIn.
				if(MenuState == MenuStates.ScoresIn || MenuState == MenuStates.SettingsIn || MenuState == MenuStates.CreditsIn)
				{
					switch(MenuState)
					{
						case MenuStates.ScoresIn:
							_menuState = MenuStates.Scores;
							break;
						case MenuStates.SettingsIn:
                            settingsPage.hideSettings();
							_menuState = MenuStates.Settings;
							break;
						case MenuStates.CreditsIn:
							_menuState = MenuStates.Credits;
							break;
						default:
							break;
					}
					AudioPlaySingle(AudioZoomOut);
					AudioPlaySingle(AudioUIBack);
					
					ZoomOutOfSection();
					fadeInMenu();
					buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Select);
				}
				else if(Input.GetKeyDown(KeyCode.Escape))
				{
					ExitGameRequest();
				}
			}
			
		}
		else
		{
			// A return here, like the other early returns below, also skips the end-of-frame axis
			// snapshot.
			if(_menuPlayState == MenuPlayStates.Transition)
			{
				return;	
			}
			
			if(MenuPlayState == MenuPlayStates.ZoneSelect)
			{
				if(_inputManager.GetButtonDown(InputManager.Controls.UISelect))
				{
					// Zones up to and including the unlocked count can be entered. For example,
					// with Zone equal to 1, zone indices 0 and 1 are accepted and index 2 is
					// ignored.
					int unlockedZones = StatsManager.Instance.Zone;
					
					if(_globeManager.ZoneIndex <= unlockedZones)
					{
                        AudioPlaySingle(AudioZoomIn);
                        AudioPlaySingle(AudioUISelected);
						
                        // Moves the state to Transition; the ZoomInOnZone coroutine then switches
                        // it to LevelSelect after the wait.
                        ZoomInOnZone(true);
                        _menuPlayState = MenuPlayStates.Transition;
					}
				}
				else if(_inputManager.GetButtonDown(InputManager.Controls.UICancel))
				{
					ZoomOutOfGlobe();
					_globeManager.zoomedOut();
					fadeInMenu();
					buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Select);
					AudioPlaySingle(AudioZoomOut);
					AudioPlaySingle(AudioUIBack);
				}
				else if((_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0 && lastAxisH <= 0) || 
					(_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) > 0 && lastAxisHPad <= 0))
				{
					// Returning here skips the axis snapshot, so a held direction still counts as
					// a new press on the first frame after the pause ends and scrolls again.
					if (_globeScrollPause)
					{
						return;	
					}
					
					AudioPlayRandom(AudioWorldScroll);
					_globeManager.prevZone();
					_globeScrollPauseTime = FTCore.Instance.Time + 0.2f;
					_globeScrollPause = true;
				}
				else if((_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0 && lastAxisH >= 0) || 
					(_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) < 0 && lastAxisHPad >= 0))
				{
					if (_globeScrollPause)
					{
						return;	
					}
					
					AudioPlayRandom(AudioWorldScroll);
					_globeManager.nextZone();
					_globeScrollPauseTime = FTCore.Instance.Time + 0.2f;
					_globeScrollPause = true;
				}
			}
			else
			{
				// Level Select
				if(_inputManager.GetButtonDown(InputManager.Controls.UISelect))
				{
					// Transition is set first so nothing else is read while the camera zooms and
					// the level loads.
					_menuPlayState = MenuPlayStates.Transition;
					AudioPlaySingle(AudioZoomIn);
					AudioPlaySingle(AudioUILevelSelected);
					
					levelSelectZoom();
					FadeOutBgMusic();
					
					_globeManager.selectLevel();
					buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.None);
				}
				else if(_inputManager.GetButtonDown(InputManager.Controls.UICancel))
				{
					ZoomOutOfZone();
					AudioPlaySingle(AudioZoomOut);
					AudioPlaySingle(AudioUIBack);
				}
				
				// Jump To a new level
				else if (_globeScrollPause)
				{
					return;	
				}
				else
				{
					// Zone Scrolls.
					
					DotDirections dotDirNextOption1 = DotDirections.None;
					DotDirections dotDirNextOption2 = DotDirections.None;
					
					DotDirections dotDirPrevOption1 = DotDirections.None;
					DotDirections dotDirPrevOption2 = DotDirections.None;
					
					// A zone index outside 0 to 3 leaves every option None, so no direction moves
					// the selection. LevelIndex must be 0 to 7 for the table lookups.
					switch(_globeManager.ZoneIndex)
					{
						case 0:
							dotDirNextOption1 = _zone1DotNext[_globeManager.LevelIndex, 0];
							dotDirNextOption2 = _zone1DotNext[_globeManager.LevelIndex, 1];
							
							dotDirPrevOption1 = _zone1DotPrev[_globeManager.LevelIndex, 0];
							dotDirPrevOption2 = _zone1DotPrev[_globeManager.LevelIndex, 1];
							break;
						case 1:
							dotDirNextOption1 = _zone2DotNext[_globeManager.LevelIndex, 0];
							dotDirNextOption2 = _zone2DotNext[_globeManager.LevelIndex, 1];
							
							dotDirPrevOption1 = _zone2DotPrev[_globeManager.LevelIndex, 0];
							dotDirPrevOption2 = _zone2DotPrev[_globeManager.LevelIndex, 1];
							break;
						case 2:
							dotDirNextOption1 = _zone3DotNext[_globeManager.LevelIndex, 0];
							dotDirNextOption2 = _zone3DotNext[_globeManager.LevelIndex, 1];
							
							dotDirPrevOption1 = _zone3DotPrev[_globeManager.LevelIndex, 0];
							dotDirPrevOption2 = _zone3DotPrev[_globeManager.LevelIndex, 1];
							break;
						case 3:
							dotDirNextOption1 = _zone4DotNext[_globeManager.LevelIndex, 0];
							dotDirNextOption2 = _zone4DotNext[_globeManager.LevelIndex, 1];
							
							dotDirPrevOption1 = _zone4DotPrev[_globeManager.LevelIndex, 0];
							dotDirPrevOption2 = _zone4DotPrev[_globeManager.LevelIndex, 1];
							break;
						default:
							break;
					}

					bool isNext = false;
					bool isPrev = false;
					
					// check Next.
					isNext = checkForDotInput(dotDirNextOption1);
					if(!isNext)
					{
						isNext = checkForDotInput(dotDirNextOption2);
					}
					
					// check Prev.
					if(!isNext)
					{
						isPrev = checkForDotInput(dotDirPrevOption1);
						if(!isPrev)
						{
							isPrev = checkForDotInput(dotDirPrevOption2);
						}
					}

					if(isNext)
					{
						AudioPlayRandom(AudioLevelScroll);
						_globeManager.nextLevel();
					}
					else if(isPrev)
					{
						AudioPlayRandom(AudioLevelScroll);
						_globeManager.prevLevel();
					}
					
					// A 0.1 s pause, shorter than the 0.2 s pause for zone scrolling.
					if(isPrev || isNext)
					{
						_globeScrollPauseTime = FTCore.Instance.Time + 0.1f;
						_globeScrollPause = true;
					}
				}
			}
			
		}
		
		// Update old values
		lastAxisH = _inputManager.GetAxis(InputManager.Controls.UIHorizontal);
		lastAxisV = _inputManager.GetAxis(InputManager.Controls.UIVertical);
		lastAxisHPad = _inputManager.GetAxis(InputManager.Controls.UIHorizontalPad);
		lastAxisVPad = _inputManager.GetAxis(InputManager.Controls.UIVerticalPad);
	}
	
	/// <summary>
	/// Reports whether the given direction was newly pressed this frame, using the same
	/// zero-crossing test against the previous readings as Update. None and the diagonal values
	/// match no case and return false.
	/// </summary>
	private bool checkForDotInput(DotDirections dotDirOption)
	{
		bool foundTrigger = false;
		switch(dotDirOption)
		{
			case DotDirections.Right:
				if((_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0 && lastAxisH <= 0) ||
				(_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) > 0 && lastAxisHPad <= 0))
				{
					foundTrigger = true;
				}
				break;
			
			case DotDirections.Left:
				if((_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0 && lastAxisH >= 0) ||
				(_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) < 0 && lastAxisHPad >= 0))
				{
					foundTrigger = true;
				}
				break;
			
			// Up is matched when the keyboard vertical axis turns negative or the pad vertical
			// axis turns positive; Down is the mirror case. The two sources are read with opposite
			// signs.
			case DotDirections.Up:
				if(_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0 && lastAxisV >= 0)
				{
					foundTrigger = true;
				}
				else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0 && lastAxisVPad <= 0)
				{
					foundTrigger = true;
				}
				break;
			case DotDirections.Down:
				if(_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0 && lastAxisV <= 0)
				{
					foundTrigger = true;
				}
				else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0 && lastAxisVPad >= 0)
				{
					foundTrigger = true;
				}
				break;
		}
		
		
		return foundTrigger;
	}
	
	public enum DotDirections
	{
		None,
		Left,
		Right,
		Up,
		Down,
		LeftUp,
		LeftDown,
		RightUp,
		RightDown
	};
	
	/// <summary>
	/// Fades every menu button to alpha 0 over 0.2 s; fadeInMenu reverses it. Neither changes any
	/// state.
	/// </summary>
	public void fadeOutMenu()
	{
		foreach(StandardButton button in MenuButtons)
		{
			Hashtable tweenArgs = new Hashtable();
			tweenArgs.Add("alpha", 0f);
			tweenArgs.Add("easetype", iTween.EaseType.easeOutQuad);
			tweenArgs.Add("time", 0.2f);
			
			iTween.FadeTo(button.gameObject, tweenArgs);
		}
	}
	
	public void fadeInMenu()
	{
		foreach(StandardButton button in MenuButtons)
		{
			Hashtable tweenArgs = new Hashtable();
			tweenArgs.Add("alpha", 1f);
			tweenArgs.Add("easetype", iTween.EaseType.easeOutQuad);
			tweenArgs.Add("time", 0.2f);
			
			iTween.FadeTo(button.gameObject, tweenArgs);
		}
	}
	
	/// <summary>
	/// Does nothing while the 0.5 s nav pause is active, so at most one item change happens per
	/// half second.
	/// </summary>
	public void nextItem()
	{
		if(!_navScrollPause)
		{
			changeToItem(Index + 1);
			_navScrollPauseTime = FTCore.Instance.Time + 0.5f;
			_navScrollPause = true;
		}
	}
	
	public void prevItem()
	{
		if(!_navScrollPause)
		{
			changeToItem(Index - 1);
			_navScrollPauseTime = FTCore.Instance.Time + 0.5f;
			_navScrollPause = true;
		}
	}
	
	/// <summary>
	/// Forces Transition and Unselected until the move ends, and deselects the old button before
	/// Index changes.
	/// </summary>
	private void changeToItem(int itemIndex)
	{
		MenuState = MenuStates.Transition;
		MenuPlayState = MenuPlayStates.Unselected;
		deSelectButton(Index);
		Index = itemIndex;
		
		// Wraps both ways. With four items, an index of -1 becomes 3 and an index of 4 becomes 0.
		if(Index < 0)
		{
			Index = MenuItems.Length - 1;
		}
		if(Index > MenuItems.Length - 1)
		{
			Index = 0;
		}
		
		// Items 2 and 3 get no UI blur; all other items get the radius saved at Start.
		if(Index == 3 || Index == 2)
		{
			_uiAntialiasing.blurRadius = 0f;
		}
		else
		{
			_uiAntialiasing.blurRadius = _aliasBlur;
		}
		
		// Moves along to next item
		moveAlong();
		AudioPlayRandom(AudioTransition);
	}
	
	/// <summary>
	/// Travels to the chosen item at the zoomed-out depth, then calls zoomIn right away rather than
	/// waiting for the move to complete.
	/// </summary>
	private void moveAlong()
	{
		// Reference the index position of the desired level item
		Vector3 newPos = MenuItems[Index].transform.position;
		newPos.z = zoomOutZ;
		
		// Create a new tween for moving along
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeMoveAlong);
		tweenArgs.Add("time", moveAlongTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
		
		zoomIn();
	}
	
	/// <summary>
	/// Chooses one of three paths: a jump to a stored level, a jump into credits, or the normal
	/// zoom onto the item, whose completion sets MenuState.
	/// </summary>
	private void zoomIn()
	{
		// Zoom In for selection on a menu item
		
		selectButton(Index);
		if(_shouldJump)
		{
			// Sets Transition before the globe is positioned, so no input is read during the jump.
			_menuPlayState = MenuPlayStates.Transition;
			fadeOutMenu();
			
			_globeManager.ZoneIndex = _jumpZoneIndex;
			_globeManager.LevelIndex = _jumpLevelIndex;
			
			Hashtable zoneInfoParams = new Hashtable();
			zoneInfoParams.Add("showZoneMaterial", false);
			_globeManager.showZoneInfo(zoneInfoParams);
			
			// The 0.4 s delay applies only inside this ZoomInOnZone call; it is reset at once so
			// later zone zooms have no delay.
			_zoneZoomDelay = 0.4f;
			ZoomInOnZone(false);
			_zoneZoomDelay = 0.0f;
			
			
			// Eight levels per zone. For example, with Zone 1 and a jump level of 3, levOrder is
			// 11, and the level counts as the one to play only when Level is 12 and the jump zone
			// is also 1.
			int levOrder = _jumpLevelIndex + StatsManager.Instance.Zone * 8;
			bool isPlayLevel = false;
			
			if(StatsManager.Instance.Zone == _jumpZoneIndex && (StatsManager.Instance.Level-1) == levOrder)
			{
				isPlayLevel = true;
			}
			_globeManager.enterLevelMode(isPlayLevel);
			// Called directly rather than from a tween callback, so MenuState takes the item's
			// state immediately.
			arrivedAtItem();
			
			_shouldJump = false;
		}
		else if(_jumpIntoCredits)
		{
			fadeOutMenu();
			AudioPlaySingle(AudioZoomIn);
			
			// The delay is set only for GoToCredits to read into its tween, then cleared.
			_creditsDelay = 0.4f;
			GoToCredits();
			_creditsDelay = 0.0f;
			
			_menuState = MenuStates.CreditsIn;
			buttonPrompts.SetPrompts(ButtonPrompts.PromptStates.Back);
			_jumpIntoCredits = false;
		}
		else
		{
			Vector3 newPos = MenuItems[Index].transform.position;
			newPos.z = zoomInZ;
			
			// Item 1 rests 100 units further back. With the default zoomInZ of -600, its z is
			// -700; ZoomOutOfSection uses the same offset.
			if(Index == 1)
			{
				newPos.z -= 100f;
			}
			
			Hashtable tweenArgs = new Hashtable();
			tweenArgs.Add("position", newPos);
			tweenArgs.Add("delay", zoomDownDelay);
			tweenArgs.Add("easetype", easeTypeZoomIn);
			tweenArgs.Add("time", zoomDownTime);
			tweenArgs.Add("oncompletetarget", gameObject);
			// arrivedAtItem runs when the tween completes, ending the Transition state that blocks
			// Select.
			tweenArgs.Add("oncomplete", "arrivedAtItem");
			
			iTween.MoveTo(MenuCamGo, tweenArgs);
		}
	}
	
	private void arrivedAtItem()
	{
		// Casts the item index to a state, so index 0 to 3 gives Play, Scores, Settings and
		// Credits.
		MenuState = NumToEnum<MenuStates>(Index);
	}
	
	// Button control
	private void selectButton(int btnIndex)
	{
		MenuButtons[btnIndex].Select();
	}
	
	private void deSelectButton(int btnIndex)
	{
		MenuButtons[btnIndex].DeSelect();
	}
	
	
	// go to Scores
	private void GoToScores()
	{
		// Zooms straight in from the current camera position by changing only z.
		Vector3 newPos = MenuCamGo.transform.position;
		newPos.z = SectionZoomScores;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		tweenArgs.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
	}
	
	// go to Settings
	private void GoToSettings()
	{
		Vector3 newPos = MenuCamGo.transform.position;
		newPos.z = SectionZoomSettings;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		// The settings controls are activated only after the zoom completes, through ShowSettings.
		tweenArgs.Add("oncomplete", "ShowSettings");
		tweenArgs.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
	}
	
	private void ShowSettings()
	{
		settingsPage.ActivateControls();
	}
	
	// go to Credits
	private void GoToCredits()
	{
		// The completed-game stars are shown only while in credits; ZoomOutOfSection hides them
		// again.
		if(StatsManager.Instance.HasCompletedGame())
		{
			CompletedStars.SetActiveRecursively(true);
		}
		
		Vector3 newPos = MenuCamGo.transform.position;
		newPos.z = SectionZoomCredits;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("delay", _creditsDelay);
		tweenArgs.Add("time", zoomDownTime);
		tweenArgs.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
	}
	
	private void ZoomOutOfSection()
	{
		// Runs after Update has already set the state back to Credits, so this test matches when
		// the player is leaving the credits section.
		if(StatsManager.Instance.HasCompletedGame() && MenuState == MenuStates.Credits)
		{
			CompletedStars.SetActiveRecursively(false);
		}
		
		// Backs out to the item's resting depth from the current x and y.
		Vector3 newPos = MenuCamGo.transform.position;
		newPos.z = zoomInZ;
		
		if(Index == 1)
		{
			newPos.z -= 100f;
		}
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
	}
	
	// Enter Globe Mode
	private void ZoomInOnGlobe()
	{
		// Transition blocks globe input until the ZoomInOnGlobeDone coroutine sets ZoneSelect.
		_menuPlayState = MenuPlayStates.Transition;
		
		// Move the camera
		Vector3 newPos = Globe.transform.position;
		newPos.z = GlobeZoom1;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
		
		_globeManager.enterZoneMode();
		
		// With the default zoomDownTime of 0.4, input returns after 0.2 s, before the 0.4 s tween
		// ends. The other zoom methods use the same wait.
		StartCoroutine(ZoomInOnGlobeDone(zoomDownTime - 0.2f));
	}
	
	IEnumerator ZoomInOnGlobeDone(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		_menuPlayState = MenuPlayStates.ZoneSelect;
	}
	
	/// <summary>
	/// Stops any running tweens on the globe and the padlock and hides the padlock before leaving
	/// globe mode.
	/// </summary>
	private void ZoomOutOfGlobe()
	{
		// pause any locked worlds tweens
		iTween.Stop(_globeManager.gameObject);
		iTween.Stop(_globeManager.lockedZonePadlock);
		
		_globeManager.lockedZonePadlock.active = false;
		
		_menuPlayState = MenuPlayStates.Transition;

		Vector3 newPos = Globe.transform.position;
		// Uses the globe's x and y with the item resting depth, then returns to Unselected after
		// the wait.
		newPos.z = zoomInZ;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);

		StartCoroutine(ZoomOutOfGlobeDone(zoomDownTime - 0.2f));		
	}
	
	IEnumerator ZoomOutOfGlobeDone(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		_menuPlayState = MenuPlayStates.Unselected;
	}
	
	/// <summary>
	/// tellGlobeManager is false only for the level jump, where zoomIn calls enterLevelMode itself
	/// with its own flag.
	/// </summary>
	private void ZoomInOnZone(bool tellGlobeManager)
	{
		_menuPlayState = MenuPlayStates.Transition;
		
		// Move the camera
		Vector3 newPos = Globe.transform.position;
		newPos.z = GlobeZoom2;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("delay", _zoneZoomDelay);
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
		
		if(tellGlobeManager)
		{
			_globeManager.enterLevelMode(false);
		}
		
		
		// During a jump, the wait covers the whole delayed tween: with defaults, 0.4 + 0.4 = 0.8
		// s. Otherwise it is 0.2 s.
		if(_shouldJump)
		{
			float totalWaitTime = zoomDownTime + _zoneZoomDelay;
			StartCoroutine(ZoomInOnZoneDone(totalWaitTime));
		}
		else
		{
			StartCoroutine(ZoomInOnZoneDone(zoomDownTime - 0.2f));
		}
	}
	
	IEnumerator ZoomInOnZoneDone(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		_menuPlayState = MenuPlayStates.LevelSelect;
	}
	
	/// <summary>
	/// Steps back from level selection to zone selection at the GlobeZoom1 depth and puts the globe
	/// back into zone mode.
	/// </summary>
	private void ZoomOutOfZone()
	{
		_menuPlayState = MenuPlayStates.Transition;
		
		// Move the camera
		Vector3 newPos = Globe.transform.position;
		newPos.z = GlobeZoom1;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime);
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
		
		_globeManager.enterZoneMode();
		
		StartCoroutine(ZoomOutOfZoneDone(zoomDownTime - 0.2f));
	}
	
	IEnumerator ZoomOutOfZoneDone(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		_menuPlayState = MenuPlayStates.ZoneSelect;
	}
	
	// Zooms in and loads a level
	private void levelSelectZoom()
	{
		Vector3 newPos = MenuCamGo.transform.position;
		newPos.z = zoomLevelScreen;
		
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("position", newPos);
		tweenArgs.Add("easetype", easeTypeZoomIn);
		tweenArgs.Add("time", zoomDownTime / 2);
		tweenArgs.Add("onupdatetarget", gameObject);
		tweenArgs.Add("onupdate", "moveInfo");
		
		iTween.MoveTo(MenuCamGo, tweenArgs);
		
		// Fade in level Name Screen
		Hashtable infoFadeArgs = new Hashtable();
		infoFadeArgs.Add("alpha", 1);
		infoFadeArgs.Add("amount", 0);
		infoFadeArgs.Add("easetype", easeTypeZoomIn);
		infoFadeArgs.Add("time", zoomDownTime*2);
		infoFadeArgs.Add("oncomplete", "loadLevel");
		infoFadeArgs.Add("oncompletetarget", gameObject);
		
		iTween.FadeFrom(levInfoScreen, infoFadeArgs);
		// The info screen is activated after its fade is set up.
		levInfoScreen.active = true;
	}
	
	private void moveInfo()
	{
		// Moves the name of the stage to the correct location
		Vector3 camPos = MenuCamGo.transform.position;
		Vector3 infoScreen = levInfoScreen.transform.position;
		
		// Keeps the level name 74 units in front of the camera on z for every update of the zoom
		// tween.
		infoScreen.z = camPos.z + 74f;
		levInfoScreen.transform.position = infoScreen;
	}
	
	IEnumerator loadLevel()
	{
		// The scene to load is named after the globe's currently selected level dot.
		string sceneName = _globeManager.LevelDot.name;
		
		// When another screen has focus, it is popped first, and the scene load starts only after
		// that pop finishes.
		if(FTScreenManager.Instance.GetInFocus().gameObject != gameObject)
		{
			yield return StartCoroutine(FTScreenManager.Instance.Pop(true, false));
		}
		
		FTCore.Instance.LoadScene(sceneName, null);
		yield return StartCoroutine(FTScreenManager.Instance.Pop(true, true));
	}
	
	// Exit Game Request
	private void ExitGameRequest()
	{
        ExitMenu.gameObject.SetActiveRecursively(true);
        ExitMenu.SetMsg(Locale.Text(Locale.L.EXIT_GAME));
		
		MenuPlayState = MenuPlayStates.ExitMenu;
	}
	
	// GLOBAL METHODS
	public T NumToEnum<T>(int number)
	{
		// Enum.ToObject does not check that the number names a defined member, so an unmatched
		// index still casts.
		return (T)Enum.ToObject(typeof(T), number);
	}
	
	private void AudioPlayRandom(AudioClip[] sfx)
	{
		// An empty array plays nothing. The integer Range excludes its upper bound, so any clip
		// from 0 to Length - 1 can be chosen.
		if(sfx.Length > 0)
		{
			AudioEffectSource.PlayOneShot(sfx[UnityEngine.Random.Range(0, (sfx.Length))]);
		}
	}
	
	private void AudioPlaySingle(AudioClip sfx)
	{
		if (sfx != null)
		{
			AudioEffectSource.PlayOneShot(sfx);
		}
	}
	
	/// <summary>
	/// Tweens the music volume from its current level to 0 over 0.8 s. Each step writes the volume,
	/// and completion stops the source.
	/// </summary>
	private void FadeOutBgMusic()
	{
		Hashtable tweenArgs = new Hashtable();
		tweenArgs.Add("time", 0.8f);
		tweenArgs.Add("from", MusicSource.audio.volume);
		tweenArgs.Add("to", 0.0f);
		tweenArgs.Add("onupdate", "FadeOutBgMusicStep");
		tweenArgs.Add("onupdatetarget", gameObject);
		tweenArgs.Add("oncomplete", "FadeOutBgMusicDone");
		tweenArgs.Add("oncompletetarget", gameObject);
		tweenArgs.Add("easetype", iTween.EaseType.easeOutQuad);
		
		iTween.ValueTo(gameObject, tweenArgs);
	}
	
	private void FadeOutBgMusicStep(float volLevel)
	{
		MusicSource.audio.volume = volLevel;
	}
	
	private void FadeOutBgMusicDone()
	{
		MusicSource.Stop();
	}
	
	public void SetMenuMusicVol(float volLevel)
	{
		// modify volLevel accordingly(max volume for songs < 1);
		MusicSource.audio.volume = volLevel * 0.6f;
	}
	public void SetMenuFxVol(float volLevel)
	{
		// modify volLevel accordingly(max volume for songs < 1);
		AudioEffectSource.audio.volume = volLevel * 0.8f;
	}
}
