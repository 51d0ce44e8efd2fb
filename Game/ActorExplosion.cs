using UnityEngine;

/// <summary>
/// Owner of explosion attacks; their damage falls off to nothing at DamageRadius. The blast is
/// gone after lifeTime seconds.
/// </summary>
[AddComponentMenu("Derrick/ActorExplosion")]
public class ActorExplosion : Actor
{
	public float damageRadius = 5.0f;
	public float lifeTime = 1.0f;

	public float DamageRadius
	{
		get { return damageRadius; }
	}

	protected override void Start()
	{
		base.Start();
		Destroy(gameObject, lifeTime);
	}
}
