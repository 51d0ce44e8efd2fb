/*
 * Attack that damages only player actors, and follows TrackRotation's rotation and position each
 * frame when that field is set; Reset puts it on the PlayerTrigger layer.
 */
using UnityEngine;

[AddComponentMenu("Derrick/EnemyDamage")]
public class AttackEnemy : Attack
{
	public Transform TrackRotation;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	void Reset()
	{
		gameObject.layer = LayerMask.NameToLayer("PlayerTrigger");
	}
	
	void Update()
	{
		if(TrackRotation != null)
		{
			transform.rotation = TrackRotation.rotation;
			transform.position = TrackRotation.position;
		}
	}
		
	public override float GetDamage(Target target)
	{
		if ( !target.Actor.IsPlayer )
		{
			return IGNORE_ATTACK;
		}

		return damage;
	}
}
