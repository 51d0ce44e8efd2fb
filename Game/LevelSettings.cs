/*
 * Inspector-set data for one level: its id and type, the next level, score thresholds, music, a
 * speed time limit, start and finish flags, and camera offsets.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour{
    public int levelId;
    public GameManager.LevelType levelType;
    public string nextLevel;
    public int bronzeThreshold = 500;
    public int silverThreshold = 1000;
    public int goldThreshold = 1500;
    public AudioClip BgMusic;

    public float speedTimeLimit = 60;

    public bool isReverseFinish;
    public bool isFlyingStart;
    public bool debugInfiniteHealth;
    public Vector3 countDownOffset = Vector3.zero;
    public float playerZoomsOffset;

    public bool DebugInfiniteHealth
    {
        get
        {
            // The inspector flag counts only in the editor or on PS3; every other build gets
            // false.
            if (Application.isEditor || Application.platform == RuntimePlatform.PS3)
            {
                return debugInfiniteHealth;
            }
            return false;
        }
    }
}
