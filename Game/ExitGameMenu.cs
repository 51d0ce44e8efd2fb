/*
 * Runs a yes/no exit confirmation. Horizontal input from either the UIHorizontal or
 * UIHorizontalPad axis toggles between the two buttons, and UISelect either quits the application
 * or hides this menu and returns the main menu's play button to Unselected. No is selected when
 * the menu starts.
 */
using UnityEngine;

public class ExitGameMenu : MonoBehaviour {
	public SpriteText ExitGameText;
	public StandardButton YesBtn;
	public StandardButton NoBtn;
	
	private bool isYesSelected;
	/// <summary>
	/// Last frame's axis values, used so a held stick toggles once per push instead of every frame.
	/// </summary>
	private float lastAxisH;
    private float lastAxisHPad;
	private InputManager _inputManager;
	
	void SwitchOptions()
	{
		// un-select prev btn
		StandardButton button;
		if (isYesSelected)	button = YesBtn;
		else 				button = NoBtn;
		button.DeSelect();
		
		// select next btn
		if (isYesSelected)
		{
			// With only two buttons, moving in either direction just flips the selection.
			button = NoBtn;
			isYesSelected = false;
		}
		else 
		{
			button = YesBtn;
			isYesSelected = true;
		}
		button.Select();
		Debug.Log("SwitchOptions : isYesSelected = "+isYesSelected);
	}
	
	// Use this for initialization
	void Start () {
		_inputManager = FTCore.Instance.InputManager;
		NoBtn.Select();
		isYesSelected = false;
	}
	
	public void SetMsg(string msgStr)
	{
		ExitGameText.Text = msgStr;
	}
	
	// Update is called once per frame
	void Update () 
    {

        // Manage Select
        if (_inputManager.GetAxis(InputManager.Controls.UIHorizontal) > 0 && lastAxisH <= 0)
        {
            // Fires only on the frame the axis crosses from zero or below to above zero.
            SwitchOptions();
        }
        else if (_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) > 0 && lastAxisHPad <= 0)
        {
            SwitchOptions();
        }
        
        // Manage Select
        if (_inputManager.GetAxis(InputManager.Controls.UIHorizontal) < 0 && lastAxisH >= 0)
        {
            SwitchOptions();
        }
        else if (_inputManager.GetAxis(InputManager.Controls.UIHorizontalPad) < 0 && lastAxisHPad >= 0)
        {
            SwitchOptions();
        }
        else if (_inputManager.GetButtonDown(InputManager.Controls.UISelect))
        {
            
            if (isYesSelected)
            {
                Application.Quit();
            }
            else
            {
                gameObject.SetActiveRecursively(false);
                // enable play button
                MainMenuManager.Instance.MenuPlayState = MainMenuManager.MenuPlayStates.Unselected;

            }
        }
        // Stored after all checks so the next frame compares against this frame's values.
        lastAxisHPad = _inputManager.GetAxis(InputManager.Controls.UIHorizontalPad);
        lastAxisH = _inputManager.GetAxis(InputManager.Controls.UIHorizontal);
	}
}
