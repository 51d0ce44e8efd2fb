using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A steered creature of a shoal (AIGroup), driven by a state machine over States: in each state
/// its rigidbody is pushed by the AISteering forces of that state's AIBehaviour.
/// @ingroup AI_Core
/// </summary>
[AddComponentMenu("AI/AIVehicle")]
public class AIVehicle : Actor
{
	public enum States
	{
		Swim,
		Fly,
		Scared,
		Stalk,
		Path,
		Max
	}

	public enum SubStates
	{
		Begin,
		Running,
		End
	}

	private const float PATH_REACH = 2.0f;	// how near the vehicle comes to its point on the path before the point moves on

	public bool			inAir;				// a flyer (bird) rather than a swimmer; read on the prefab
	public CRPath		path;
	public AIBehaviour[] behaviours;		// by States; the vehicle steers by the current state's one

	private FTControlState<States, SubStates> _controlState;
	private AIGroup		_aiGroup;
	private Transform	_behaviourTarget;
	private bool		_isAlive = true;
	private bool		_visible;
	private bool		_faceRight;
	private float[]		_accelerations;		// by States, each varied from its behaviour's
	private Vector3		_pathOffset;
	private float		_pathDistance;		// 0..1 along the path
	private List<AISteering> _steerings;
	private float		_acceleration;

	public FTControlState<States, SubStates> ControlState
	{
		get { return _controlState; }
	}

	public bool IsAlive
	{
		get { return _isAlive; }
	}

	public bool IsInAir
	{
		get { return inAir; }
	}

	public bool Visible
	{
		get { return _visible; }
	}

	public AIGroup AIGroup
	{
		get { return _aiGroup; }
		set { _aiGroup = value; }
	}

	public Transform BehaviourTarget
	{
		get { return _behaviourTarget; }
		set { _behaviourTarget = value; }
	}

	/// <summary>
	/// Where the vehicle heads for on its path: its own spot beside the path's point.
	/// </summary>
	public Vector3 PathPoint
	{
		get { return path.GetPointD(_pathDistance) + _pathOffset; }
	}

	private void Awake()
	{
		// One entry per state, in enum order, as FTControlState indexes them.
		_controlState = new FTControlState<States, SubStates>(States.Max);
		_controlState.Add(SetBehaviour, Steer, null, null);
		_controlState.Add(SetBehaviour, Steer, null, null);
		_controlState.Add(SetBehaviour, Steer, null, null);
		_controlState.Add(SetBehaviour, Steer, null, null);
		_controlState.Add(SetPath, Steer, UpdatePath, null);
	}

	private void FixedUpdate()
	{
		_controlState.FixedUpdate();
	}

	private void Update()
	{
		_controlState.Update();

		Vector3 velocity = rigidbody.velocity;
		if (velocity.x > 0 && !_faceRight)
		{
			SetFaceRight();
		}
		else if (velocity.x < 0 && _faceRight)
		{
			SetFaceLeft();
		}

		Vector3 onScreen = Camera.main.WorldToScreenPoint(transform.position);
		_visible = onScreen.z > 0 && onScreen.x >= 0 && onScreen.x <= Screen.width && onScreen.y >= 0 && onScreen.y <= Screen.height;
	}

	public void SetFaceRight()
	{
		_faceRight = true;
		transform.rotation = Quaternion.identity;
	}

	public void SetFaceLeft()
	{
		_faceRight = false;
		transform.rotation = Quaternion.Euler(0, 180, 0);
	}

	/// <summary>
	/// This vehicle's own values, once its group, scale and path are set: each behaviour's
	/// acceleration varied by up to its accelerationVariation, and a spot off the path within the
	/// group's pathDisplacementRange.
	/// </summary>
	public void RecalculateDescriptors()
	{
		_accelerations = new float[(int)States.Max];
		for (int i = 0; i < behaviours.Length; i++)
		{
			if (behaviours[i])
			{
				float variation = behaviours[i].accelerationVariation;
				_accelerations[i] = behaviours[i].acceleration * Random.Range(1 - variation, 1 + variation);
			}
		}

		if (path)
		{
			_pathOffset = Random.insideUnitCircle * _aiGroup.pathDisplacementRange;
		}
	}

	private void SetBehaviour(System.Object data)
	{
		int state = (int)_controlState.State;
		_steerings = behaviours[state] ? behaviours[state].Steerings : null;
		_acceleration = _accelerations[state];
	}

	private void SetPath(System.Object data)
	{
		SetBehaviour(data);
		_pathDistance = 0;
	}

	/// <summary>
	/// Adds up the current behaviour's steerings, each times its weight.
	/// </summary>
	private void Steer()
	{
		if (_steerings == null)
		{
			return;
		}

		Vector3 force = Vector3.zero;
		foreach (AISteering steering in _steerings)
		{
			force += steering.GetForce(this) * steering.weight;
		}
		rigidbody.AddForce(force * _acceleration, ForceMode.Acceleration);
	}

	/// <summary>
	/// The point on the path moves on as the vehicle comes near it; a closed path starts over.
	/// </summary>
	private void UpdatePath()
	{
		if (!path || Vector3.Distance(transform.position, PathPoint) > PATH_REACH)
		{
			return;
		}

		_pathDistance += PATH_REACH / path.pathLength;
		if (_pathDistance > 1)
		{
			_pathDistance = path.closedLoop ? 0 : 1;
		}
	}

	/// <summary>
	/// A hit on one of the shoal scares the whole shoal.
	/// </summary>
	public override bool InflictDamage(Attack attack, Target target, float damage)
	{
		if (_aiGroup)
		{
			_aiGroup.State = States.Scared;
		}
		return base.InflictDamage(attack, target, damage);
	}

	/// <summary>
	/// Dead before the group hears of it, so RemoveUnit counts it as a loss.
	/// </summary>
	public override void OnDeath(Attack attack)
	{
		_isAlive = false;
		if (_aiGroup)
		{
			_aiGroup.RemoveUnit(this);
		}
		base.OnDeath(attack);
	}
}
