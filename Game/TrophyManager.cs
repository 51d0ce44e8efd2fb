using UnityEngine;

public class TrophyManager : MonoBehaviour 
{
    /// <summary>
    /// The ints follow declaration order from 0, which TrophyUnlocked uses as the id.
    /// </summary>
    public enum Trophies
    {
        AllGolds = 0,
        AllItemsInGame,
        LevelsComplete,
        AmericaDone,
        AsiaDone,
        AfricaDone,
        ArcticDone,
        ReverseFinishInAir,
        ReverseFinish,
        AllItemsInLevel,
        Gold,
        SpeedGold,
        HundredCreatures,
        BirdShoal,
        Max
    }
	
	private bool _trophiesSetup = false;
   	
	private static TrophyManager _instance;
	public static TrophyManager Instance
	{
		get
		{
			return _instance;
		}
	}
	
	public bool TrophiesSetup
	{
		get 
		{
			return _trophiesSetup;
		}
	}
	
	private void Awake()
	{
		_instance = this;
	}
	
	
	/// <summary>
	/// Turns the trophy into its int id and hands it, with the trophy's name, to the console's
	/// trophy service, which awards each trophy once.
	/// </summary>
	public void TrophyUnlocked(Trophies trophyName)
	{
		int id = (int) trophyName;
		TrophyService.Award(id, trophyName.ToString());
	}
	
}
