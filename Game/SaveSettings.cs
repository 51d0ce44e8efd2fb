/// <summary>
/// Saved settings, kept in PlayerPrefs as XML.
/// </summary>
public class SaveSettings
{
	public float	MusicVolume;
	public float	SfxVolume;
	public bool		PcMouseControl;
}
