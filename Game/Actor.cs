using UnityEngine;

/// <summary>
/// Base of everything that can be hit, hurt and killed (player, creatures, mines, explosions).
/// Attack, Target and Collectible find it on their own object or a parent.
/// </summary>
[AddComponentMenu("Derrick/Actor")]
public class Actor : FTObject
{
	protected bool	_invulnerable;

	public virtual bool IsPlayer
	{
		get { return false; }
	}

	public bool IsInvulnerable
	{
		get { return _invulnerable; }
	}

	/// <summary>
	/// Takes the damage off the hit target; true when that kills it.
	/// </summary>
	public virtual bool InflictDamage(Attack attack, Target target, float damage)
	{
		target.Health -= damage;
		return !target.IsAlive;
	}

	/// <summary>
	/// attack is null when the death was not caused by an attack (picked up, mine gone off). The
	/// points of its StatsMessage go to the score, and it is gone.
	/// </summary>
	public virtual void OnDeath(Attack attack)
	{
		StatsMessage sm = GetComponent<StatsMessage>();
		if (sm)
		{
			StatsManager.Instance.Score += sm.points;
		}
		Destroy();
	}

	public virtual void OnNotHurt(Attack attack)
	{
	}
}
