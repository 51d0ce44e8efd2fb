/*
 * Supplies the damage for a hit. Awake finds the owning Actor on this object or its nearest
 * ancestor. GetDamage returns a flat value, or for explosions a value that falls off with
 * distance. ReportHit and ReportDestroy are empty hooks for subclasses.
 */
using UnityEngine;

[AddComponentMenu("Derrick/Attack")]
public class Attack : MonoBehaviour
{
	public enum AttackTypes
	{
   		Generic,
		Nothing,
		Explosion,
		PlayerBasicShort,
		PlayerBasicLong,
		PlayerDashDeath,
		PlayerSkyDive,
		PlayerRearFear,
		PlayerTerminalTwister,
		PlayerZagZag,
		PlayerPainWave,
		PlayerViolenceVortex,
		PlayerEatEight,
		PlayerFeintDeath,
		PlayerExample4,
		//add new ones here
	}
	
	/// <summary>
	/// Sentinel result: Target returns at once on it, with no hit, no-damage or death handling.
	/// </summary>
	public const float IGNORE_ATTACK = -1;
	
	
	public AttackTypes	attackType;
	public float	damage;
	
	protected Actor _actor;
	public Actor Actor
	{
		get { return _actor; }
		set { _actor = value; }
	}
		
	protected Collider _collider;
	
	protected virtual void Awake()
	{
		_actor = gameObject.GetComponent<Actor>();
		if ( !_actor )
		{
			for ( Transform t = transform.parent; !_actor && t; t = t.parent )
			{
				_actor = t.GetComponent<Actor>();
			}
		}
	}

	public virtual float GetDamage(Target target)
	{
		if ( attackType == AttackTypes.Explosion )
		{
			if ( !_collider )	{ _collider = collider; }
	
			Vector2 target_position = target.transform.position;
			Vector2 center_position = _collider.bounds.center;
				
			float distance = Vector2.Distance( target_position, center_position );
			// Falloff example with damage 10, radius 4 and distance 1: 1-0.25=0.75, so
			// 10*(0.1+0.675)=7.75. At the edge the result is 1.0; beyond it the value is negative
			// and the hit is ignored.
			float normalized_distance = 1 - ( distance / ((ActorExplosion)(Actor)).DamageRadius );
				
			if ( normalized_distance < 0 )
			{
				return IGNORE_ATTACK;
			}
				
			return damage * (0.1f + (normalized_distance * 0.9f));
		}
		return damage;
	}
	
	public virtual void ReportHit(Target target, float damage_amount)	{}
	
	public virtual void ReportDestroy(Target target)	{}
}
