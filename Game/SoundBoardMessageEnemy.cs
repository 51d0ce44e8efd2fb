using UnityEngine;

/// <summary>
/// An enemy's death show: its explosion object, how it is spawned, and the camera that watches it.
/// </summary>
public class SoundBoardMessageEnemy : MonoBehaviour
{
	public GameObject		explosionObject;
	public EnemyExplosions	enemyExplosions = new EnemyExplosions();
	public EnemyDeathCam	enemyDeathCam = new EnemyDeathCam();
}
