/// <summary>
/// Scene message for the main menu: the section to open on, and a level to jump to (null for none).
/// </summary>
public class MenuMessage
{
	public string						NextLevel;
	public MainMenuManager.MenuStates	NextMenuState;
}
