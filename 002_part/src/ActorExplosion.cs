using UnityEngine;

/// <summary>
/// Owner of explosion attacks; their damage falls off to nothing at DamageRadius.
/// </summary>
[AddComponentMenu("Derrick/ActorExplosion")]
public class ActorExplosion : Actor
{
	public float damageRadius = 5.0f;

	public float DamageRadius
	{
		get { return damageRadius; }
	}
}
