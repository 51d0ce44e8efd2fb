using UnityEngine;

/// <summary>
/// A steered creature of a shoal (AIGroup), driven by a state machine over States.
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

	public bool			inAir;				// a flyer (bird) rather than a swimmer; read on the prefab
	public CRPath		path;

	private FTControlState<States, SubStates> _controlState;
	private AIGroup		_aiGroup;
	private Transform	_behaviourTarget;
	private bool		_isAlive = true;
	private bool		_visible;
	private bool		_faceRight;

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

	private void Awake()
	{
		// One entry per state, in enum order, as FTControlState indexes them.
		_controlState = new FTControlState<States, SubStates>(States.Max);
		for (int i = 0; i < (int)States.Max; i++)
		{
			_controlState.Add(null, null, null, null);
		}
	}

	public void SetFaceRight()
	{
		_faceRight = true;
	}

	public void SetFaceLeft()
	{
		_faceRight = false;
	}

	public void RecalculateDescriptors()
	{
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
