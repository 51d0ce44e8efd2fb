/*
 * A two-item Resume/Exit menu driven by polled input. OnScreenActivated builds the item list and
 * starts a short delay, and Update ignores input until FTCore time passes _enableTime. After that,
 * axis edges move the selection and the select button acts on the current item. Choosing either
 * item, or pressing pause, deactivates the whole object.
 */
using UnityEngine;

public class BindMenu : MonoBehaviour {
	
	private enum MenuItem
	{
		Resume = 0,
		Exit,
		Max,
	}
	
	public StandardButton[] MenuButtons;
	public AudioClip ReturnAudio;
	/// <summary>
	/// Seconds of FTCore time that ShowMenu adds to the current time to get _enableTime.
	/// </summary>
	public float ActivateDelay = 0.2f;
	
	public SpriteText BindText;
	public SpriteText TipText;
	public TextureTickerUI FloppyTicker;
	public GameObject LoadingMsg;
		
	/// <summary>
	/// The setter ignores any value outside 0 to _menuItems.Length - 1. For example, SelectedItem++
	/// at index 1 tries 2 and is dropped, so the selection stops at either end. Accepted values
	/// call RefreshCursor, which deselects the old button and selects the new one.
	/// </summary>
	private int SelectedItem
	{
		set
		{
			if(value >= 0 && value < _menuItems.Length)
			{
				_lastSelectedItem = _selectedItem; 
				_selectedItem = value;
				RefreshCursor();
			}
		}
		get
		{
			return _selectedItem; 
		}
	}
	
	private MenuItem[] _menuItems;
	
	private float _enableTime;

	private float lastAxisV;
	private float lastAxisVPad; 
 
 	private int _lastSelectedItem;
	private int _selectedItem;
	
	private bool showInstructions;
	
	private InputManager _inputManager;
	
	private bool IsEnabled;
	private bool WaitingToEnable;
	
	void Awake()
	{
		_inputManager = FTCore.Instance.InputManager;
		IsEnabled = false;
		WaitingToEnable = false;
	}
	
	void Update()
	{
		if(WaitingToEnable)
		{
			// enable after short timeout
			if(FTCore.Instance.Time > _enableTime)
			{
				IsEnabled = true;
				WaitingToEnable = false;
			}
		}
		else if(IsEnabled)
		{
			bool hideMenu = false;
					
			//controls
			if(_inputManager.GetButtonDown(InputManager.Controls.Pause))
			{
				hideMenu = true;
			}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVertical) > 0 && lastAxisV <= 0)
			{
				SelectedItem++;
			}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) < 0 && lastAxisVPad >= 0)
			{
				SelectedItem++;
			}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVertical) < 0 && lastAxisV >= 0)
			{
				SelectedItem--;
			}
			else if(_inputManager.GetAxis(InputManager.Controls.UIVerticalPad) > 0 && lastAxisVPad <= 0)
			{
				SelectedItem--;
			}
			else if(_inputManager.GetButtonDown(InputManager.Controls.UISelect))
			{
				// MenuButtons must be in the same order as _menuItems, because both are indexed by
				// _selectedItem.
				MenuButtons[_selectedItem].Pressed();
				
				switch (_menuItems[_selectedItem]) 
				{
					case MenuItem.Resume:
					  StatsManager.Instance.SetupStats();
					  hideMenu = true;
					  break;
					case MenuItem.Exit:
					  TipText.Text = Locale.Text(Locale.L.BIND_MSG_2);
					  LoadingMsg.active = false;
					  hideMenu = true;
					  break;
				}
			}
		
			if(hideMenu)
			{
				IsEnabled = false;
				HideMenu();
			}
			
			lastAxisV = _inputManager.GetAxis(InputManager.Controls.UIVertical);
			lastAxisVPad = _inputManager.GetAxis(InputManager.Controls.UIVerticalPad);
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
		WaitingToEnable = true ;
		_enableTime = FTCore.Instance.Time + ActivateDelay;
	}
	
	
	public void OnScreenDeactivated()
	{
		DestroyMenu();
	}
	
	private void HideMenu()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	private void CreateMenu()
	{
		_menuItems = new MenuItem[2];
		
		_menuItems[0] = MenuItem.Resume;
		_menuItems[1] = MenuItem.Exit;

		_lastSelectedItem = -1;
		// -1 is out of range, so the setter rejects it and the selection is left unchanged.
		SelectedItem = -1; // unselect all
		
		BindText.Text = Locale.Text(Locale.L.BIND_MSG_1);
		
		 // A zero-delay Invoke runs ResetItems on a later frame, which selects the first item.
		 Invoke("ResetItems", 0f);
	}
	
	void ResetItems()
	{
		SelectedItem = 0;	
	}
	
	private void DestroyMenu()
	{
	}
	
	private void RefreshCursor()
	{
		StandardButton menuButton;
		
 		if (_selectedItem != _lastSelectedItem && _lastSelectedItem != -1)
		{
			menuButton = MenuButtons[_lastSelectedItem];
			menuButton.DeSelect();
			
		}
		if (_selectedItem != -1) 
		{
			menuButton = MenuButtons[_selectedItem];
			menuButton.Select();
		}
	}
	
}
