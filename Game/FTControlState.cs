/// <summary>
/// FT control state. This class manages state behaviour via the States given for anything scripted automatically gets
/// called by the Update of this class, and ensure simple exit from any closing actions by calling Exit.
/// </summary>

public class FTControlState<T, S>
{
    public delegate void SetStateDelegate(System.Object data);
    public delegate void FixedUpdateStateDelegate();
    public delegate void UpdateStateDelegate();
	public delegate bool ExitStateDelegate();

	private struct StateDelegates
	{
		public SetStateDelegate				setStateDelegate;
		public FixedUpdateStateDelegate		fixedUpdateStateDelegate;
		public UpdateStateDelegate			updateStateDelegate;
		public ExitStateDelegate			exitStateDelegate;

		public StateDelegates(SetStateDelegate setstatedelegate, FixedUpdateStateDelegate fixedupdatestatedelegate, UpdateStateDelegate updatestatedelegate, ExitStateDelegate exitstatedelegate)
		{
			setStateDelegate		= setstatedelegate;
			fixedUpdateStateDelegate = fixedupdatestatedelegate;
			updateStateDelegate		= updatestatedelegate;
			exitStateDelegate		= exitstatedelegate;
		}
	}

	private System.Collections.Generic.List<StateDelegates> _stateDelegates;

	private int						_state;
	private T						_stateT;
	private S						_subStateS;

	/// <summary>
	/// The state to be in for finite state machine type calls. Typical are a list of enumerated types that are called from Update or FixedUpdate via the class referencing member.
	/// </summary>
	/// <returns>The state.</returns>
	public T	State
	{
		get { return _stateT; }
		set 
		{
			_stateT = value;
			// T has to be an enum boxable to int; that int indexes _stateDelegates.
			_state = (int)((System.Object)value);
		}
	}

    /// <summary>
    /// Sub sub state, a local state for the current state which can be used to branch even more within a state
    /// Again, this could be used within Update and FixedUpdate and is a function of the tier system both of these offer
    /// </summary>
    /// <returns>The sub state.</returns>
    public S		SubState
    {
        get { return _subStateS; }
        set { _subStateS = value; }
    }

	/// <summary>
	/// Initializes a new instance of the <see cref="FTControlState{T, S}"/> class.
	/// </summary>
	/// <param name="count">Count of members in the type T enumeration which is used to know how many states you'll be using.</param>
	public FTControlState(T count)
	{
		_stateT = (T)((System.Object)0);
		// Only capacity is reserved; Add must be called once per state, in enum order, or indexing
		// with _state throws.
		_stateDelegates = new System.Collections.Generic.List<StateDelegates>((int)((System.Object)count));
	}

    public void Add(SetStateDelegate set_func, FixedUpdateStateDelegate fixedupdate_func, UpdateStateDelegate update_func, ExitStateDelegate exit_func)
	{
		_stateDelegates.Add(new StateDelegates(set_func, fixedupdate_func, update_func, exit_func));
	}

	public bool Set(T state)
	{
		return Set(state, null);
	}

    /// <summary>
    /// Sets the state of the class to the State represented by the type T passed in as 'state. The use of an enumerated type is entirely at the disgression
	/// of the owning class. Generally a good way to control large numbers of states.
    /// </summary>
    /// <returns>The state.</returns>
    /// <param name="state">State.</param>
    public bool Set(T state, System.Object data)
    {
        // If the current exit delegate returns false the state is kept and its set delegate is not
        // called.
        if (!Exit())
		{
			return false;
		}

        State = state;
        // Every new state starts at sub state zero.
        _subStateS = (S)((System.Object)0);
		if (_stateDelegates[_state].setStateDelegate != null)
		{
			_stateDelegates[_state].setStateDelegate(data);
		}

		return true;
    }

	public void FixedUpdate()
	{
		if (_stateDelegates[_state].fixedUpdateStateDelegate != null)
		{
			_stateDelegates[_state].fixedUpdateStateDelegate();
		}
	}

    /// <summary>
    /// Update this instance. Please call it!
    /// </summary>
	public void Update()
	{
		if (_stateDelegates[_state].updateStateDelegate != null)
		{
			_stateDelegates[_state].updateStateDelegate();
		}
	}

    /// <summary>
    /// Exit the current state and calls its exit code. It'll return false if the exit action failed - allowing states to not finish if they don't want to,
    /// for some reason. Usually this will be used in state persistence when we can't exit a state.
    /// </summary>
    /// <returns><c>true</c>, if the state could exit, false if the state couldn't exit.</returns>
    public bool	Exit()
    {
		if (_stateDelegates[_state].exitStateDelegate != null)
		{
			return _stateDelegates[_state].exitStateDelegate();
		}

		return true;
    }
}
