using UnityEngine;

[AddComponentMenu("Derrick/Target")]
public class Target : MonoBehaviour
{
	/// <summary>
	/// Cooldown marker meaning the last attacker may never hit again.
	/// </summary>
	public const float IGNORE_REPEAT_ATTACK = -1;
	protected const float REPEAT_ATTACK_TIME = 0.5f;
	
	public Attack.AttackTypes susceptibleTo;
	public bool stunsPlayer;
	public float maxHealth = 1;
	protected float _health = 1;
	public float Health
	{
		get { return _health; }
		set	{ _health = value; }
	}
	public float reflectedDamage;
	
	protected Attack _lastAttacker;
	protected float _lastAttackerEnableTime;
	
	public Material hitMaterial;
	public Material defaultMaterial;
	public GameObject hitObject;
		

	
	protected Actor _actor;
	public Actor Actor
	{
		get { return _actor; }
	}
		
	public bool IsAlive
	{
		get { return _health > 0; }
	}
	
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

		_health = maxHealth;
	}
		
	/// <summary>
	/// Hit pipeline: skip self-hits and dead targets, decide the damage, then branch into
	/// no-damage, kill or survive.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		Attack attack = other.GetComponent<Attack>();
		
		// Verify that we were hit with a sufficient attack and that 
		// the source of the attack is not from the same source.
		if (attack && IsAlive && attack.Actor != this.Actor)
		{
			// Get the damage of the attack
			float damage;
			// The same attacker is blocked while its cooldown runs, or for good when the cooldown
			// is marked with IGNORE_REPEAT_ATTACK.
			if (_lastAttacker == attack && (_lastAttackerEnableTime > FTCore.Instance.Time || _lastAttackerEnableTime == IGNORE_REPEAT_ATTACK))
			{
				damage = Attack.IGNORE_ATTACK;
			}
			else if (!SusceptibleTo(attack))
			{
				damage = 0;
				// A non-matching attack does no damage, but the player is still hurt by any
				// reflected damage.
				if(reflectedDamage != 0 && attack.Actor.IsPlayer)
				{
					((ActorPlayer)(attack.Actor)).InflictReflectedDamage(this,reflectedDamage);
				}
			}
			else
			{
				damage = attack.GetDamage(this);
			}
			
			if (damage == Attack.IGNORE_ATTACK)
			{
				return;
			}
			
			
			// Zero damage or an invulnerable actor still reports the hit and raises the no-damage
			// event.
			if (damage == 0 || this.Actor.IsInvulnerable)
			{
				attack.ReportHit(this, damage);
				Messenger<Attack, Target>.Invoke("EntityHitNoDamage", attack, this);
				this.Actor.OnNotHurt(attack);
			}
			else if (this.Actor.InflictDamage(attack, this, damage))
			{
				attack.ReportDestroy(this);
				this.Actor.OnDeath(attack);
			}
			else 
			{
				_lastAttacker = attack;
				// A surviving explosion is blocked from re-hitting this target, since its cooldown
				// is set to IGNORE_REPEAT_ATTACK.
				if ( attack.attackType != Attack.AttackTypes.Explosion ) // Explosions shouldn't have a cooldown
				{
					_lastAttackerEnableTime = FTCore.Instance.Time + REPEAT_ATTACK_TIME;
				}
				else
				{
					_lastAttackerEnableTime = IGNORE_REPEAT_ATTACK;
				}
				
				// If we have an object, and a hitMaterial, set the Object's material to the hitMaterial.
				if(hitObject!=null && hitMaterial!=null)
					hitObject.renderer.sharedMaterial = hitMaterial;
				
				attack.ReportHit(this, damage);
				Messenger<Attack, Target>.Invoke("EntityHit", attack, this);
			}
			
		}
	}
	
	public void Update()
	{
		// If we have a default material, and we are not currently using it - and we're passed the invulnerability time frame - switch back to default
		if(defaultMaterial != null && hitObject != null && hitObject.renderer.sharedMaterial != defaultMaterial && _lastAttackerEnableTime!=0 && _lastAttackerEnableTime<FTCore.Instance.Time)
			hitObject.renderer.sharedMaterial = defaultMaterial;
	}
	
	public bool SusceptibleTo(Attack attacker)
	{
		// Generic targets are susceptible to every attack type.
		return susceptibleTo == Attack.AttackTypes.Generic || susceptibleTo == attacker.attackType;
	}
}
