	
/// <summary>
/// Holds the star and hoop counts for eight levels in each of four zones. It derives the unlock
/// thresholds for zones 2 to 4 as 80 percent of the previous zone's totals. CalcUnlocks has to run
/// before the unlock fields are read, since until then they hold zero. The Zone4 arrays feed no
/// threshold.
/// </summary>
public class LevelCollectibles {

	/// <summary>
	/// The zero entries line up with the Speed and Disaster slots in LevelTypes.
	/// </summary>
	public static int[] Zone1Stars = { 100, 100, 100, 0, 	0, 0,	100, 100 };
    public static int[] Zone1Hoops = {   2,   2,   4, 0,		0, 0,	2,   2 };

	public static int[] Zone2Stars = {  50, 200, 0,  200,	0, 0,	150, 200 };
    public static int[] Zone2Hoops = {   4,   4, 0,  5,		0, 0,	4,   2 };

	public static int[] Zone3Stars = { 200,   0, 150, 250,	0, 250,	0, 250 };
    public static int[] Zone3Hoops = {   4,   0, 4,   4,		0, 4,	0, 6 };

	public static int[] Zone4Stars = { 100, 100, 100, 200,	0, 0,	200, 100 };
    public static int[] Zone4Hoops = {   2,   2, 4,   6,		0, 0,	4,   4 };

    private const float UNLOCK_DIVISION = 0.8f;

    public static int Zone2UnlockHoops;
    public static int Zone2UnlockStars;
    public static int Zone3UnlockHoops;
    public static int Zone3UnlockStars;
    public static int Zone4UnlockHoops;
    public static int Zone4UnlockStars;
    
    public static void CalcUnlocks()
    {
        Zone2UnlockHoops = GetThresh(Zone1Hoops);
        Zone2UnlockStars = GetThresh(Zone1Stars);
        Zone3UnlockHoops = GetThresh(Zone2Hoops);
        Zone3UnlockStars = GetThresh(Zone2Stars);
        Zone4UnlockHoops = GetThresh(Zone3Hoops);
        Zone4UnlockStars = GetThresh(Zone3Stars);
    }

    private static int GetThresh(int[] zoneCols)
    {
        float total = 0;
        foreach (int count in zoneCols)
        {
            total += count;
        }
        // The cast truncates: Zone1Hoops sums to 12, and 12 × 0.8 = 9.6 becomes 9, while
        // Zone1Stars sums to 500 and gives 400.
        return (int)(total * UNLOCK_DIVISION);
    }
	
    
}
