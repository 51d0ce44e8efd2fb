/// <summary>
/// Saved progression, kept in PlayerPrefs as XML: the highest zone and level unlocked.
/// </summary>
public class SaveProgression
{
	public int	Zone;
	public int	Level;
}
