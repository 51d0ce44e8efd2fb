/*
 * Runs the pause and game-over menu as a screen: OnScreenActivated builds the item list for the
 * current game state, then input is ignored until ActivateDelay has passed. Update then moves a
 * cursor over MenuButtons, acts on the chosen item, and can open a how-to-play page whose keyboard
 * and mouse variants can be switched. The entries of _menuItems and the entries of MenuButtons are
 * both read with the same _selectedItem, so entry i of one must match entry i of the other.
 * Closing the menu either hands a restart or exit request to GameManager or pops this screen.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
	/// <summary>
	/// Max is not a menu entry; it is the count of real entries and sizes the item arrays.
	/// </summary>
	private enum MenuItem
	{
		Resume,
		Restart,
		HowToPlay,
		Exit,
		Max
	}
	
	GameManager _gameManager;
	
	public StandardButton[] MenuButtons;
	public StandardButton[] MenuButtonsGameOver;
	
	public GameObject Instructions;
	public GameObject InstructionsPCController;
	
	public GameObject InstructionsPCKeys;
	public GameObject InstructionsPCMouse;
	
	public GameObject Background;
	public GameObject BackgroundGameOver;
	public GameObject ResumeButton;
	
	public AudioClip ReturnAudio;
	
	private MenuItem[] _menuItems;
	
	/// <summary>
	/// Seconds after opening the menu or the instructions before input is read there.
	/// </summary>
	public float ActivateDelay = 0.2f;
	
	private float _enableTime;
	private float _instrEnableTime;
	/// <summary>
	/// Axis values from the previous enabled frame, used to act only when an axis crosses zero
	/// rather than on every frame it is held.
	/// </summary>
	private float lastAxisV;
	private float lastAxisVPad;
	private float lastAxisH;
	
	private int _lastSelectedItem;
	private int _selectedItem;
	
	/// <summary>
	/// Writes outside 0 to _menuItems.Length - 1 are dropped, so the cursor stops at the ends
	/// instead of wrapping: with four items, ++ from 3 gives 4, which is ignored.
	/// </summary>
	private int SelectedItem
	{
		get { return _selectedItem; }
		set 
		{ 
			if(value >= 0 && value < _menuItems.Length  )
			{
				_lastSelectedItem = _selectedItem;
				_selectedItem = value; 
				RefreshCursor();
			}
		}	
	}
	
	private bool showInstructions;
	
	private InputManager _inputManager;
	
	private bool IsEnabled;
	private bool WaitingToEnable;
	
	/// <summary>
	/// Local copy of the mouse-control setting that the instructions page can flip; it is written
	/// back to StatsManager only when that page is closed on keyboard or mouse.
	/// </summary>
	private bool _pcMouseControl;
	
	private void Awake()
	{
		_gameManager = GameManager.Instance;
		_inputManager = FTCore.Instance.InputManager;
		IsEnabled = false;
		WaitingToEnable = false;
		_pcMouseControl = StatsManager.Instance.PcMouseControl;
		
		Instructions.SetActiveRecursively(false);
		InstructionsPCController.SetActiveRecursively(false);
		InstructionsPCKeys.SetActiveRecursively(false);
		InstructionsPCMouse.SetActiveRecursively(false);
	}
	
	private void Update()
	{
		// Counts down from ShowMenu; no input is read until FTCore time passes _enableTime.
		if(WaitingToEnable)
		{	
			if(FTCore.Instance.Time > _enableTime)
			{
				IsEnabled = true;	
				WaitingToEnable = false;
			}
		}
		else if(IsEnabled)
		{
			if(showInstructions
				&& FTCore.Instance.Time > _instrEnableTime)
			{
				// Select and cancel both close the instructions, but only after their own
				// ActivateDelay.
				if(_inputManager.GetButtonDown(InputManager.Controls.UISelect)
					|| _inputManager.GetButtonDown(InputManager.Controls.UICancel))
				{
					GameManager.Instance.Player.AudioPlaySingle(ReturnAudio);
					
					if(InputManager.Instance.haveController())
					{
						InstructionsPCController.SetActiveRecursively(false);
					}
					else
					{
						InstructionsPCKeys.SetActiveRecursively(false);
						InstructionsPCMouse.SetActiveRecursively(false);
						// Saves the mouse or keys choice left showing on the page, keeping the
						// current music and sound levels.
						StatsManager.Instance.SetSettings(StatsManager.Instance.MusicLevel, StatsManager.Instance.SfxLevel, _pcMouseControl);
					}
					
					showInstructions = false;
				}
				else if(!InputManager.Instance.haveController() 
					&& _inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0.0f 
					&& lastAxisH <= 0.0f)
				{
					ToggleControlInstructions();
				}
				else if(!InputManager.Instance.haveController()
					&& _inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0.0f 
					&& lastAxisH >= 0.0f)
				{
					ToggleControlInstructions();
				}
			}
			else if(!showInstructions)
			{
				bool hideMenu = false;
				
				if(_inputManager.GetButtonDown(InputManager.Controls.Pause))
				{
					hideMenu = true;
				}
				else if(_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0.0f 
					&& lastAxisV <= 0.0f)
				{
					SelectedItem ++ ;
				}
				else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0.0f 
					&& lastAxisVPad >= 0.0f)
				{
					SelectedItem ++ ;
				}
				else if(_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0.0f 
					&& lastAxisV >= 0.0f)
				{
					SelectedItem -- ;
				}		
				else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0.0f 
					&& lastAxisVPad <= 0.0f)
				{
					SelectedItem -- ;
				}
				else if(_inputManager.GetButtonDown(InputManager.Controls.UISelect))
				{
					// _selectedItem must be a valid index here; ResetItems sets it to 0 after
					// CreateMenu.
					MenuButtons[_selectedItem].Pressed();
					
					switch(_menuItems[_selectedItem])
					{
						case MenuItem.Resume:
							hideMenu = true;
						break;
						case MenuItem.Restart: 
							_gameManager.State = GameManager.States.RequestRestart;
							hideMenu = true;
						break;
						// The page shown depends on the device: controller first, then the saved
						// mouse setting, else keys.
						case MenuItem.HowToPlay: 
							if(Instructions.active == true)
							{
								return;
							}
							
							_instrEnableTime = FTCore.Instance.Time + ActivateDelay;
				
						
							if(InputManager.Instance.haveController())
							{
								InstructionsPCController.SetActiveRecursively(true);
							}
							else if(StatsManager.Instance.PcMouseControl)
							{
								InstructionsPCMouse.SetActiveRecursively(true);
							}
							else
							{
								InstructionsPCKeys.SetActiveRecursively(true);
							}
							
							
							showInstructions = true;
							
							GameManager.Instance.Player.AudioPlaySingle(ReturnAudio);
						break;
						case MenuItem.Exit: 
							_gameManager.State = GameManager.States.RequestExit;
							hideMenu = true;
						break;
					}
				}
				
				if(hideMenu)
				{
					// Stops reading input at once; only ShowMenu turns it back on.
					IsEnabled = false;
					HideMenu();
				}
			}
			
			// Stored on every enabled frame, instructions page included, so the zero-crossing
			// checks compare against the last frame.
			lastAxisV = _inputManager.GetAxis(InputManager.Controls.UIVertical);
			lastAxisVPad = _inputManager.GetAxis(InputManager.Controls.UIVerticalPad);
			lastAxisH = _inputManager.GetAxis(InputManager.Controls.UIHorizontal);
		}
	}
	
	private void ToggleControlInstructions()
	{
		Debug.Log("toggle control instructions");
		
		if(_pcMouseControl)
		{
			InstructionsPCMouse.SetActiveRecursively(false);
			InstructionsPCKeys.SetActiveRecursively(true);
			_pcMouseControl = false;
		}
		else
		{
			InstructionsPCMouse.SetActiveRecursively(true);
			InstructionsPCKeys.SetActiveRecursively(false);
			_pcMouseControl = true;
		}
	}
	
	public void OnScreenActivated()
	{
		CreateMenu();
		ShowMenu();
	}
	
	private void ShowMenu()
	{
		IsEnabled = false;
		WaitingToEnable = true;
		_enableTime = FTCore.Instance.Time + ActivateDelay;
	}
	
	public void OnScreenDeactivated()
	{
		DestroyMenu();
	}
	
	/// <summary>
	/// Reads the state that Update may have just set: a requested restart or exit is passed to
	/// GameManager, while any other state, such as Resume or Pause, pops this screen.
	/// </summary>
	private void HideMenu()
	{
		switch(_gameManager.State)
		{
			case GameManager.States.RequestRestart:
				_gameManager.LaunchCoRestartGame();
				break;
			case GameManager.States.RequestExit:
				_gameManager.LaunchCoExitGame();
				break;
			default:
				StartCoroutine(FTScreenManager.Instance.Pop(false, true));
			break;
		}
	}
	
	/// <summary>
	/// Picks the items and backgrounds by game state: four items with Resume during intro or play,
	/// three without Resume after a game over or level end.
	/// </summary>
	private void CreateMenu()
	{
		switch(_gameManager.State)
		{	
			case GameManager.States.LevelIntro:
			case GameManager.States.Playing:
				Background.active = true;
				BackgroundGameOver.active = false;
				ResumeButton.SetActiveRecursively(true);
						
				_menuItems = new MenuItem[(int)MenuItem.Max];
				
				_menuItems[0] = MenuItem.Resume;
				_menuItems[1] = MenuItem.Restart;
				_menuItems[2] = MenuItem.HowToPlay;
				_menuItems[3] = MenuItem.Exit;
				break;
			case GameManager.States.GameOver:
			case GameManager.States.LevelComplete:
				Background.active = false;
				BackgroundGameOver.active = true;
				ResumeButton.SetActiveRecursively(false);
				
				// Replaces the field for good, so a later pause in play would still index the
				// game-over buttons. The pause menu's cursor is taken off its button first, and
				// cleared, as it does not index the game-over buttons.
				MenuButtons[_selectedItem].DeSelect();
				_selectedItem = -1;
				MenuButtons = MenuButtonsGameOver;
			
				_menuItems = new MenuItem[(int)MenuItem.Max-1];
				
				_menuItems[0] = MenuItem.Restart;
				_menuItems[1] = MenuItem.HowToPlay;
				_menuItems[2] = MenuItem.Exit;
				break;
			default:
				_menuItems[0] = MenuItem.Exit;
				break;
		}
		
		
		_lastSelectedItem = -1;
		SelectedItem = -1;
		
		Instructions.SetActiveRecursively(false);
		showInstructions = false;
		
		// The first item is selected in ResetItems, called by name, so the string must match that
		// method's name.
		Invoke("ResetItems", 0.0f);
	}
	
	private void ResetItems()
	{
		SelectedItem = 0;
	}
	
	private void DestroyMenu()
	{
	}
	
	/// <summary>
	/// Moving from item 1 to item 2 deselects button 1 and selects button 2; -1 on either side
	/// means no button to change.
	/// </summary>
	private void RefreshCursor()
	{	
		if(_selectedItem != _lastSelectedItem && _lastSelectedItem != -1)
		{
			MenuButtons[_lastSelectedItem].DeSelect();
		}
		
		if(_selectedItem != -1)
		{
			MenuButtons[_selectedItem].Select();
		}
	}

}
