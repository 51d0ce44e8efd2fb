using UnityEngine;

/// <summary>
/// Spawns an enemy's death explosion and has the death camera look at it.
/// </summary>
[System.Serializable]
public class EnemyExplosions
{
	public void ShowExplosions(Vector3 position, GameObject explosion, EnemyDeathCam deathCam)
	{
		if (explosion == null)
		{
			return;
		}
		GameObject go = (GameObject)Object.Instantiate(explosion, position, Quaternion.identity);
		if (deathCam != null)
		{
			deathCam.startCam(go.transform);
		}
	}
}
