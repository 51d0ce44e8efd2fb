using UnityEngine;

[AddComponentMenu("Derrick/Target")]
public class Collectible : MonoBehaviour
{
	public enum CollectType
	{
		Star,
		Hoop,
		Chest,
		
		//
		Max,
		//
	}
	
	public CollectType CollectibleType;
	public int HealthBoost;
	
	public CameraHint HoopCamHint;
	
	//properties related to Stars' rotation
	public bool ShouldRotate;
	public float RotationSpeed = 100;
	public float RandomRotation;
	
	private int _collId;
	private int _groupId;
	private float _startTime;
	
	protected Actor _actor;
	public Actor Actor
	{
		get { return _actor; }
	}
	
	///Collection ID .. to do collection specific calculations/actions
	public int CollId
	{
		get { return _collId; }
		set	{ _collId = value; }
	}
	///Group ID .. to do entire group collection calcutions/behaviors
	public int GroupId
	{
		get { return _groupId; }
		set { _groupId = value; }
	}
	///Is the collectible picked up?
	private bool _isCollected = false;
	public bool IsCollected
	{
		get {return _isCollected;}
		set {_isCollected = value;}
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
	}
	
	public void Start()
	{
		// Rotation start is staggered by 0.1 s per collection ID, so a row of stars does not spin
		// in lockstep.
		_startTime = FTCore.Instance.Time + (_collId*0.1f);
		if(RandomRotation!=0)
		{
			// A random yaw offset in the range [-RandomRotation, RandomRotation]; zero leaves the
			// placed rotation as it is.
			float rotateAmt = Random.Range(-RandomRotation, RandomRotation);
			transform.Rotate(0f,rotateAmt,0f);
		}
	}
	
	public void Update()
	{
		if(ShouldRotate && FTCore.Instance.Time > _startTime)
		{
			transform.Rotate(0,RotationSpeed * Time.deltaTime,0);
		}
	}
			
	public virtual void OnTriggerEnter(Collider other)
	{
		CollectPlayer attack = other.GetComponent<CollectPlayer>();
		
		// Only a collector of the same type triggers pickup, so a Star collector ignores a Hoop.
		if (attack && attack.CollectibleType == CollectibleType)
		{
			if(CollectibleType == CollectType.Hoop)
			{
				if(HoopCamHint != null)//if hoop has a specific hint to be set to false upon touching
				{
					// The hoop's hint chooses between restoring the saved camera values and a full
					// player camera reset.
					if(HoopCamHint.RestoreNotResetCam)
					{
						GameManager.Instance.GameCamera.RestoreCamValues();
					}
					else
					{
						GameManager.Instance.GameCamera.ResetPlayerCamera();
					}
				}
			}
			
			//an alternative to simple "onDeath" call is to alert Pickups' manager first
			Messenger<Collectible>.Invoke("CollectibleHit", this);
			this.Actor.OnDeath(null);
		}
	}
	
}
