	
/// <summary>
/// Lists the kind of each of eight levels per zone, indexed by level position within the zone. In
/// all four zones, slot 4 is the Disaster level, and each zone has two Speed levels in varying
/// slots.
/// </summary>
public class LevelTypes {

    public enum LevelKinds
    {
        Normal,
        Speed,
        Disaster
    }

    public static LevelKinds[] Zone1 = { LevelKinds.Normal, LevelKinds.Normal,LevelKinds.Normal,LevelKinds.Speed,LevelKinds.Disaster,LevelKinds.Speed,LevelKinds.Normal,LevelKinds.Normal };
    public static LevelKinds[] Zone2 = { LevelKinds.Normal, LevelKinds.Normal,LevelKinds.Speed,LevelKinds.Normal,LevelKinds.Disaster,LevelKinds.Speed,LevelKinds.Normal,LevelKinds.Normal };
    public static LevelKinds[] Zone3 = { LevelKinds.Normal, LevelKinds.Speed,LevelKinds.Normal,LevelKinds.Normal,LevelKinds.Disaster,LevelKinds.Normal,LevelKinds.Speed,LevelKinds.Normal };
    public static LevelKinds[] Zone4 = { LevelKinds.Normal, LevelKinds.Normal,LevelKinds.Normal,LevelKinds.Normal,LevelKinds.Disaster,LevelKinds.Speed,LevelKinds.Normal,LevelKinds.Normal };

}
