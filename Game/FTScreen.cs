using UnityEngine;

/// <summary>
/// FTScreen. All FTScreens and adding/removing of them is managed by the FTScreenManager.
/// </summary>

[AddComponentMenu("FishTank/FTScreen")]
public class FTScreen : FTObject
{
	public enum SelfRegister
	{
		None,
		Push,
		Add
	}

	/// <summary>
	/// Only read by Push: when true the screen gets update enabled before its transition runs,
	/// otherwise only after TransitionIn finishes.
	/// </summary>
	public bool		enableInTransition	= false;					// By default we wait until transition is done before activating this screen.
	public bool		makeFallback		= false;					// Set to true in the Inspector to make this the fallback screen for the current, live scene
	public bool		allowEnable			= true;
	public bool		allowRenderEnable	= true;
	/// <summary>
	/// Push registers and shows the screen from Start; Add only registers it hidden, by name; None
	/// leaves registration to other code.
	/// </summary>
	public SelfRegister selfRegister	= SelfRegister.Push;

	private float	_time;

	public float	Time
	{
		get { return _time; }
	}

	public bool		InFocus
	{
		get { return FTScreenManager.Instance.GetInFocus() == this; }
	}

	/// <summary>
	/// Runs before Start, so a fallback screen is assigned before any screen pushes itself.
	/// </summary>
	protected virtual void Awake()
	{
		_attachToScreen = false;					// cyclic reference check

		if (makeFallback)
		{
			FTScreenManager.Instance.FallbackScreen = this;
		}
	}

	// Use this for initialization
	protected override void Start ()
	{
		base.Start();

		switch (selfRegister)
		{
			// Push into view, might result in a transition
		case SelfRegister.Push:
			// Skipped when the screen is already on the stack, since Push would return without
			// doing anything anyway.
			if (!FTScreenManager.Instance.OnStack(this))
			{
				StartCoroutine(FTScreenManager.Instance.Push(this));
			}
			break;

			// Check for its existence in the managers screen dictionary, and if not then add it and immediately hide it.
		case SelfRegister.Add:
			// Registration is by GameObject name, so a second screen with the same name is not
			// added here.
			if (FTScreenManager.Instance.FindScreen(name) == null)
			{
				FTScreenManager.Instance.AddScreen(this);
				// Hidden right after registering so it neither updates nor renders until it is
				// pushed.
				DeactivateUpdate();
				DeactivateRender();
			}
			break;
		}
	}
	
	/// <summary>
	/// Frame update.
	/// </summary>
	protected virtual void FixedUpdate ()
	{
		// Accumulates per screen, so FTScreenManager.Time reports only the focused screen's own
		// running time.
		_time += UnityEngine.Time.deltaTime;
	}

	/// <summary>
	/// Destruction handling, there are two ways for screens to be destroyed, one is by the manager directly calling Destroy(), and the other is by the user hitting the "System Back" button.
	/// For the first case, since the screenmanager itself destroys the screen, it needs to be removed here so we make sure to extricate react to the screen no longer existing.
	/// The second case means that the screen natively calls Destroy() and we need to catch that event and inform the screenmanager of its pending demise.
	/// </summary>
	private void OnRequestDestroy()
	{
		FTScreenManager.Instance.RemoveScreen(this);
	}
	
	private void OnDestroy()
	{
		// Skipped once Destroyed is set, and when the manager is gone during shutdown, so removal
		// is not repeated.
		if (!Destroyed && FTScreenManager.Instance)
		{
			FTScreenManager.Instance.RemoveScreen(this);
		}
	}


	/// <summary>
	/// Helper functions
	/// </summary>
	public void ActivateUpdate()
	{
		// The guard sends OnScreenActivated only on a real change, never twice in a row.
		if (!UpdateEnabled)
		{
			UpdateEnabled = true;
			BroadcastMessage("OnScreenActivated", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void DeactivateUpdate()
	{
		if (UpdateEnabled)
		{
			UpdateEnabled = false;
			BroadcastMessage("OnScreenDeactivated", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void ActivateRender()
	{
		if (!RenderEnabled)
		{
			RenderEnabled = true;
		}
	}

	public void DeactivateRender()
	{
		if (RenderEnabled)
		{
			RenderEnabled = false;
		}
	}


	/// <summary>
	/// Children take the screen's current update and render flags, so an object added to a hidden
	/// screen stays hidden.
	/// </summary>
	public void Add(FTObject o)
	{
        o.transform.parent = transform;
		FTObject[] children = o.gameObject.GetComponentsInChildren<FTObject>();
		foreach(FTObject child in children)
			child.ParentScreen = this;
        
        SetUpdateEnabled(o.gameObject, UpdateEnabled);
        SetRenderEnabled(o.gameObject, RenderEnabled);
    }


    public void Remove(FTObject o)
    {
        o.transform.parent = null;
		FTObject[] children = o.gameObject.GetComponentsInChildren<FTObject>();
		foreach(FTObject child in children)
			child.ParentScreen = null;
    }
}
