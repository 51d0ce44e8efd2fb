using UnityEngine;

/// <summary>
/// The mine fish of the disaster levels. The level that spawns it (ContainerDisaster or
/// NuclearComplex) wires in its counter, follower and camera hint, and judges where it goes off.
/// </summary>
[AddComponentMenu("Derrick/ActorMineFish")]
public class ActorMineFish : Actor
{
	public ContainerDisaster	containerDisaster;
	public NuclearComplex		nuclearComplex;
	public GameObject			counterObject;
	public SpriteText			counterText;
	public GameObject			minefishFollower;
	public GameObject			followHint;
	public GameObject			respawnEffect;
	public int					range;

	public void RespawnFx(Vector3 position)
	{
		if (respawnEffect)
		{
			Instantiate(respawnEffect, position, Quaternion.identity);
		}
	}

	public void resetCounter()
	{
	}
}
