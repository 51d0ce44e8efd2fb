/*
 * Applies the fixed Random seed in debug builds when enabled, creates the core system object, then
 * destroys itself.
 */
using UnityEngine;

public class FTLaunchSettings : MonoBehaviour
{
	public GameObject systemObject;
	public bool fixedRandomSeed;
	public int seed = 12345678;

	public void Awake()
	{
		if (UnityEngine.Debug.isDebugBuild && fixedRandomSeed)
			Random.seed = seed;
		FTCore.Initialise();
		Destroy(gameObject);
	}
}
