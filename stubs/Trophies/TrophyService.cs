// Stand-in for the console's trophy service (platform SDK not available here).
using System.Collections.Generic;
using UnityEngine;

public static class TrophyService
{
	static HashSet<int> _awarded = new HashSet<int>();

	// A trophy is awarded once: later awards of the same id are ignored.
	public static void Award(int id, string name)
	{
		if (_awarded.Add(id))
		{
			Engine.Print("trophy " + name);
		}
	}
}
