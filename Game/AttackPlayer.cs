/*
 * On a kill, gives the victim's StatsMessage nutrition and any pickup to the owning player, then
 * broadcasts PlayerAttackKill with this attack type.
 */
using UnityEngine;

public class AttackPlayer : Attack
{	
	public override void ReportDestroy(Target target)
	{
		StatsMessage sm = target.GetComponent<StatsMessage>();
			
		if(sm)
		{
			((ActorPlayer)Actor).BumpHealth(sm.nutrition,false,true);
			
			if (sm.pickup != StatsMessage.HealthPickup.None)
            	((ActorPlayer)this.Actor).ProcessPickup(sm.pickup);
		}
		
	
		Messenger< AttackTypes >.Invoke("PlayerAttackKill", attackType);
	}
}
