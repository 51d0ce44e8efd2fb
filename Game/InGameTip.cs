/*
 * Shows a single tutorial tip and waits for the player to perform it. SetTip picks the text,
 * picture and required control from the tip type and the input device, and sets the state to
 * WaitingForInput. Update then watches that control; on success it swaps the picture for a tick,
 * waits TipHideTime, and asks GameManager to hide the tip. TransTipIn and TransTipOut run the
 * panel transitions, and the closing one turns off the screen and, if the tip was done, the hint
 * object given through SetTipHint.
 */
using UnityEngine;

public class InGameTip : MonoBehaviour 
{
	public enum TipType
	{
		Swim,
		SwimFast,
		Attack,
		DashAttack,
		MidAirJump,
		StrandedJump,
	}
	
	private enum TipState
	{
		Inactive,
		WaitingForInput,
		HideTimer,
		Max
	}
	
	private GameManager _gameManager;
	
	public SpriteText TipText;
	public GameObject TipImage;
	
	/// <summary>
	/// Each PC material array is indexed by TipType order, Swim at 0 to StrandedJump at 5, so each
	/// needs at least six entries; TipMaterials is used only for its first entry, as a default.
	/// </summary>
	public Material[] TipMaterials;
	
	public Material[] TipMaterialsPC1;
	public Material[] TipMaterialsPC2;
	public Material[] TipMaterialsPC3;
	
	public Material TickMaterial;
	
	public float TipHideTime = 2.0f;
	
	private UIPanel _panel;
	private InputManager _inputManager;
	
	private float _hideTime;
	
	private TipState _tipState;
	private TipType _tipToShow;
	private InputManager.Controls _inputRequired;
	private GameTipHint _tipHint;
	private bool _haveCorrectInput;
	private TipType _tipType;
	
	/// <summary>
	/// True while a tip waits for input or is counting down to hide.
	/// </summary>
	public bool isDisplaying()
	{
		bool isActive = _tipState != TipState.Inactive;
		return isActive;
	}
	
	private void Awake()
	{
		_inputManager = FTCore.Instance.InputManager;
		_panel = GetComponent<UIPanel>();
		_panel.controlIsEnabled = false;
	}
	
	private void Update()
	{
		// Once hidden, the state returns to Inactive and stays there until the next SetTip.
		if(_tipState == TipState.HideTimer)
		{
			if(FTCore.Instance.Time > _hideTime)
			{
				GameManager.Instance.HideTip();
				_tipState = TipState.Inactive;
			}
		}
		else if(_tipState == TipState.WaitingForInput)
		{
			// Input is not checked while another screen is on top of the game screen, such as the
			// pause menu.
			if(FTScreenManager.Instance.GetTop().gameObject.name != "_GameManager")
			{
				return;
			}
			
			if(_tipToShow == TipType.Swim || _tipToShow == TipType.SwimFast)
			{
				// Only a push in the positive direction counts, and it must pass 0.5: an axis
				// value of 0.3 or -0.9 leaves the tip waiting.
				if(_inputManager.GetAxis(_inputRequired) > 0.5f)
				{
					_tipState = TipState.HideTimer;
					_hideTime = FTCore.Instance.Time + TipHideTime;
					TipImage.renderer.sharedMaterial = TickMaterial;
					_haveCorrectInput = true;
				}
			}
			else
			{
				if(_tipToShow == TipType.MidAirJump || _tipToShow == TipType.StrandedJump)
				{
					//check player is in air before jumping again
					if(!GameManager.Instance.Player.IsInAir)
					{
						return;
					}
				}

				if(_inputManager.GetButtonDown(_inputRequired))
				{
					_tipState = TipState.HideTimer;
					_hideTime = FTCore.Instance.Time + TipHideTime;
					TipImage.renderer.sharedMaterial = TickMaterial;
					_haveCorrectInput = true;
				}
			}
		}
	}
	
	public void SetTipHint(GameTipHint tHint)
	{
		// A new hint starts as not yet done, so HideMenuDelegate leaves it active unless Update
		// sees the input.
		_haveCorrectInput = false;
		_tipHint = tHint;
	}
	
	public void SetTip(TipType tipToShow)
	{		
		string displayString = string.Empty;
		// Used as is if tipToShow matches no case below, along with empty text.
		Material displayMaterial = TipMaterials[0];
		
		_tipToShow = tipToShow;
		
		bool haveController = InputManager.Instance.haveController();
		bool mouseControl = StatsManager.Instance.PcMouseControl;
		
		switch(tipToShow)
		{
			case TipType.Swim:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIM_PC_1);
					displayMaterial = TipMaterialsPC1[0];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIM_PC_2);
					displayMaterial = TipMaterialsPC2[0];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIM_PC_3);
					displayMaterial = TipMaterialsPC3[0];
				}
				_inputRequired = InputManager.Controls.SwimHorizontal;
			break;
			case TipType.SwimFast:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIMFAST_PC_1);
					displayMaterial = TipMaterialsPC1[1];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIMFAST_PC_2);
					displayMaterial = TipMaterialsPC2[1];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_SWIMFAST_PC_3);
					displayMaterial = TipMaterialsPC3[1];
				}
				_inputRequired = InputManager.Controls.Boost;
			break;
			case TipType.Attack:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_ATTACK_PC_1);
					displayMaterial = TipMaterialsPC1[2];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_ATTACK_PC_2);
					displayMaterial = TipMaterialsPC2[2];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_ATTACK_PC_3);
					displayMaterial = TipMaterialsPC3[2];
				}
				_inputRequired = InputManager.Controls.Attack1;
			break;
			case TipType.DashAttack:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_DASHATTACK_PC_1);
					displayMaterial = TipMaterialsPC1[3];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_DASHATTACK_PC_2);
					displayMaterial = TipMaterialsPC2[3];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_DASHATTACK_PC_3);
					displayMaterial = TipMaterialsPC3[3];
				}
				_inputRequired = InputManager.Controls.Attack2;
			break;
			case TipType.MidAirJump:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_MIDAIRJUMP_PC_1);
					displayMaterial = TipMaterialsPC1[4];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_MIDAIRJUMP_PC_2);
					displayMaterial = TipMaterialsPC2[4];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_MIDAIRJUMP_PC_3);
					displayMaterial = TipMaterialsPC3[4];
				}
				// MidAirJump and StrandedJump wait on the same control as DashAttack.
				_inputRequired = InputManager.Controls.Attack2;
			break;
			case TipType.StrandedJump:
				if(haveController)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_STRANDEDJUMP_PC_1);
					displayMaterial = TipMaterialsPC1[5];
				}
				else if(mouseControl)
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_STRANDEDJUMP_PC_2);
					displayMaterial = TipMaterialsPC2[5];
				}
				else
				{
					displayString = Locale.Text(Locale.L.GAME_TIP_STRANDEDJUMP_PC_3);
					displayMaterial = TipMaterialsPC3[5];
				}
				_inputRequired = InputManager.Controls.Attack2;
			break;
		}
		
		_tipState = TipState.WaitingForInput;
		
	TipText.Text = displayString;
	TipImage.renderer.sharedMaterial = displayMaterial;
	}
	
	public void TransTipOut()
	{
		// Input on the panel is turned off before the dismiss transition starts, and
		// ShowMenuDelegate turns it back on only after a bring-in finishes.
		_panel.controlIsEnabled = false;
		
		_panel.AddTempTransitionDelegate(HideMenuDelegate);
		_panel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
	}
	
	public void TransTipIn()
	{
		_panel.AddTempTransitionDelegate(ShowMenuDelegate);
		_panel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}
	
	private void ShowMenuDelegate(UIPanelBase panel, EZTransition transition)
	{		
		_panel.controlIsEnabled = true;
	}
	
	public void OnScreenDeactivated()
	{
		DestroyTip();
	}
	
	/// <summary>
	/// Runs when the dismiss transition ends: stops this screen's updates and drawing, and turns
	/// off the hint only if the tip was actually done.
	/// </summary>
	private void HideMenuDelegate(UIPanelBase panel, EZTransition transition)
	{
		FTScreen screen = gameObject.GetComponent<FTScreen>();
		screen.DeactivateUpdate();
		screen.DeactivateRender();
		
		if(_haveCorrectInput && _tipHint != null)
		{
			_tipHint.gameObject.active = false;
		}
	}
	
	private void DestroyTip()
	{
	}
}
