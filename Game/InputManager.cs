/*
 * Turns each Controls value into a named button or axis in Unity's input settings and answers
 * button and axis queries through a static instance. The name is built from the platform and the
 * chosen method. Awake stores the instance, hides the cursor and builds the name table, and
 * setting Method builds it again. GetAxis can use the mouse position instead of the swim axes.
 * Queries made before Awake runs read a table that has not been built yet.
 */
using UnityEngine;

public class InputManager : MonoBehaviour 
{	

	public enum PCControls
	{
		Mouse,
		Keys,
		Max,
	}
	
	public enum Controls
	{
		SwimHorizontal,
		SwimVertical,
		Attack1,
		Attack2,
		Boost,
		Pause,
		UISelect,
		UICancel,
		UIHorizontal,
		UIVertical,
		UIHorizontalPad,
		UIVerticalPad,
		L1,
		R1,
		L2,
		Max,
	}

	private PCControls _pcControls;
	private int _method;
	/// <summary>
	/// There is only one entry here, so Method has to stay at 0, or BuildControlsTable fails when
	/// it indexes this array.
	/// </summary>
	private string[] _methods = new string[1] { "A" };
	
	private string[] _controlsTable;
	
	private string _platform;
	
	private static InputManager _instance;
	
			
	public void setPCControls(PCControls newControls)
	{
		_pcControls = newControls;
	}
	
	/// <summary>
	/// Returns true once Unity reports any joystick name. It logs on every call, and GetAxis calls
	/// it on every query.
	/// </summary>
	public bool haveController()
	{
		bool ret = false;
		
		if(Input.GetJoystickNames().Length > 0)
		{
			ret = true;	
		}

		Debug.Log("haveController = "+ret);
		
		return ret;
	}
		
	public int MethodCount{get{return _methods.Length;}}
	
	public int Method
	{
		get{return _method;}
		set{_method = value; BuildControlsTable();}
	}
		
	public string Platform{get{return _platform;}}
	
	public static InputManager Instance{get{return _instance;}}

	private void Awake () 
	{
		_instance = this;
		
		Screen.showCursor = false;
		
		BuildControlsTable();
	
	}
	
	private void BuildControlsTable()
	{
		// macOS editor and players get the suffix "Mac", PS3 gets "PS3", and every other platform
		// gets "PC".
		switch(Application.platform)
		{
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.OSXDashboardPlayer:
				_platform = "Mac"; 
				break;
			case RuntimePlatform.PS3:
				_platform = "PS3"; 
				break;
			default:
				_platform = "PC"; 
				break;
		}
		
		string method = _methods[_method];
		
		// The entries must follow the order of Controls, since lookups index by enum value; for
		// example, Attack1 on Windows with method 0 reads "Attack_1_PC_A".
		_controlsTable = new string[(int)Controls.Max]
		{
			"Swim_Hoz_"+_platform+"_"+method,
			"Swim_Vert_"+_platform+"_"+method,
			"Attack_1_"+_platform+"_"+method,
			"Attack_2_"+_platform+"_"+method,
			"Boost_"+_platform+"_"+method,
			"Pause_"+_platform+"_"+method,
			"UI_Select_"+_platform+"_"+method,
			"UI_Cancel_"+_platform+"_"+method,
			"UI_Hoz_"+_platform+"_"+method,
			"UI_Vert_"+_platform+"_"+method,
			"UI_Hoz_Pad_"+_platform+"_"+method,
			"UI_Vert_Pad_"+_platform+"_"+method,
			"L1_"+_platform+"_"+method,
			"R1_"+_platform+"_"+method,
			"L2_"+_platform+"_"+method,				
		};
	}
	
	
	public bool GetButton(Controls control)
	{
		return Input.GetButton(_controlsTable[(int)control]);
	}
	
	public bool GetButtonDown(Controls control)
	{
		return Input.GetButtonDown(_controlsTable[(int)control]);
	}
	
	public bool GetButtonUp(Controls control)
	{
		return Input.GetButtonUp(_controlsTable[(int)control]);
	}
	
	public float GetAxis(Controls control)
	{
		Vector2 halfScreen = FTCore.halfResolution;
		// pc mouse controls. convert mouse coordinates to -1.0 > 1.0
		if(!haveController() && StatsManager.Instance.PcMouseControl)
		{
			// Only the method-A swim names on PC or Mac match here. With a width of 1920, half is
			// 960, so a mouse x of 1440 gives (1440-960)/960 = 0.5.
			if(_controlsTable[(int)control] == "Swim_Hoz_PC_A" || _controlsTable[(int)control] == "Swim_Hoz_Mac_A")
			{
				return (Input.mousePosition.x - halfScreen.x) / halfScreen.x;
			}
			if(_controlsTable[(int)control] == "Swim_Vert_PC_A" || _controlsTable[(int)control] == "Swim_Vert_Mac_A")
			{
			
				float val = (Input.mousePosition.y - halfScreen.y) / halfScreen.y;
				
				// The sign is flipped, so a mouse above the screen centre gives a negative
				// vertical swim value.
				val *= -1;
				
				return val;
			}
		
				
		}

		// Every other control, and the swim axes when a controller is attached or mouse control is
		// off, read the named axis directly.
		return Input.GetAxis(_controlsTable[(int)control]);
	}
	
}
