using System.Collections.Generic;

/// <summary>
/// Saved result of one level; a list of 32 of these is kept in PlayerPrefs as XML.
/// </summary>
public class SaveLevel
{
	public int						LevelId;
	public LevelTypes.LevelKinds	Type;
	public int						Score;
	public float					LevelTime;
	public int						Percentage;
	public int						Hoops;
	public int						Stars;
	public StatsManager.MedalType	Medal;
	public List<int>				HoopsCollectedIds = new List<int>();
}
