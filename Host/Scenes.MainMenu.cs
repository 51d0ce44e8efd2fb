// The host's part: the main menu scene (menu items, globe, high scores, settings, credits).
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
	}
}
