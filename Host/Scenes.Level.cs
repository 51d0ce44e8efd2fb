// The host's part: the level scenes "Z.L" (zone 1-4, level 0-7).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A level name as FTCore.CheckIfSpecialLevel reads it, e.g. "2.3".</summary>
	static bool IsLevel(string name)
	{
		return name.Length == 3 && name[1] == '.' && name[0] >= '1' && name[0] <= '4' && name[2] >= '0' && name[2] <= '7';
	}

	static void Level(string name)
	{
	}
}
