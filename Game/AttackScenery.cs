/*
 * Attack that damages only players; Reset puts it on the PlayerTrigger layer and shapes its
 * required BoxCollider into a 0.4 by 0.4 by 2 trigger.
 */
using UnityEngine;

[AddComponentMenu("Derrick/SceneryDamage")]
[RequireComponent(typeof(BoxCollider))]
public class AttackScenery : Attack
{
	protected override void Awake()
	{
		base.Awake();
	}
	
	void Reset()
	{
		gameObject.layer = LayerMask.NameToLayer("PlayerTrigger");

		BoxCollider box = GetComponent<BoxCollider>();
		box.size = new Vector3(0.4f, 0.4f, 2);
		box.isTrigger = true;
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
