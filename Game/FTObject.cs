/*
 * Base component for game objects that belong to an FTScreen: it attaches itself to a screen on
 * Start or on creation, and it pauses or hides whole object hierarchies on request. Setting
 * UpdateEnabled or RenderEnabled to false walks every component under the object, disables the
 * relevant ones and records exactly those in the paused lists. Setting it back to true re-enables
 * only what was recorded, then clears the lists. Destroy and DestroyQuick send OnRequestDestroy,
 * remove the object from its parent screen and destroy it, while the static Create overloads clone
 * prefabs and register the clone with a screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("ZalsaLix/FTObject")]
public class FTObject : MonoBehaviour
{
	/// <summary>
	/// Screen this object is registered with; Start and OnNewFallbackScreen seek a screen only
	/// while it is null.
	/// </summary>
	protected FTScreen _parentScreen;
	
	// Variables to keep track of things we've switched off when disabling this component
	private List<Component> _pausedUpdateComponents;
	private List<Component> _pausedRendererComponents;
	private List<AnimationState> _pausedAnimations;
	private List<Rigidbody> _pausedRigidbodies;
	private List<AudioSource> _pausedAudioSources;
	
    private bool _started = false;
    private bool _destroyed = false;

    /// <summary>
    /// When false, Start, OnNewFallbackScreen and the Create overloads without a parent do not look
    /// up a screen; an explicit screen passed to Create is still used.
    /// </summary>
    protected bool _attachToScreen = true;
    private bool _updateEnabled = true;
    private bool _renderEnabled = true;
	
	
	public bool Started
    {
        get
        {
            return _started;
        }
    }

    public bool Destroyed
    {
        get
        {
            return _destroyed;
        }
        set
        {
            _destroyed = value;
        }
    }

    public FTScreen ParentScreen
    {
        get
        {
            return _parentScreen;
        }
        set
        {
            _parentScreen = value;
        }
    }
	
	/// <summary>
	/// Acts only on a real change. The field is updated inside SetUpdateEnabled, which clears or
	/// sets _updateEnabled on each FTObject it pauses or resumes, this one included when it is
	/// enabled.
	/// </summary>
	public bool UpdateEnabled
	{
		set
		{
			if (!value && _updateEnabled)
			{
				SetUpdateEnabled(gameObject, false);
			}
			else if (value && !_updateEnabled)
			{
				SetUpdateEnabled(gameObject, true);
			}
		}
		
		get
		{
			return _updateEnabled;
		}
	}
	
	/// <summary>
	/// Unlike UpdateEnabled, this setter stores the new value itself after hiding or showing.
	/// </summary>
	public bool RenderEnabled
	{
		set
		{
			if (!value && _renderEnabled)
			{
				SetRenderEnabled(gameObject, false);
			}
			else if (value && !_renderEnabled)
			{
				SetRenderEnabled(gameObject, true);
			}
			_renderEnabled = value;	
		}
		
		get
		{
			return _renderEnabled;
		}
	}
	
	public int InstanceID{
		get{
			return this.gameObject.GetInstanceID();
		}
	}
	
	// Use this for initialization
	virtual protected void Start ()
	{
	    // Only root objects look for a screen. With no parent, transform.root is this object, so
	    // the FTScreen must sit on the same game object; otherwise the fallback screen adopts it.
	    if (_parentScreen == null && _attachToScreen && transform.parent == null)
		{
            _parentScreen = transform.root.GetComponent<FTScreen>();

            // might need ot attach to fallback screen
            if (_parentScreen == null && FTScreenManager.Instance.FallbackScreen != null)
            {
                FTScreenManager.Instance.FallbackScreen.Add(this);
            }
		}
		_started = true;
	}
	
	//----------------------------
    // FTObject public methods
    // 
	// ---------------------------

    public void Destroy()
    {
		
		//Can be called multiple times, to multiple game objects
        if (Destroyed)
        {
            return;
        }
        
        // GetComponentsInChildren includes this object, so the loop also marks it Destroyed, and
        // the early return above then turns a repeated call into a no-op.
        FTObject[] ftos = gameObject.GetComponentsInChildren<FTObject>();

        foreach (FTObject obj in ftos)
        {
            // Objects already marked are skipped, so none gets OnRequestDestroy twice.
            if (!obj.Destroyed)
            {
                obj.SendMessage("OnRequestDestroy", SendMessageOptions.DontRequireReceiver);

                // stop any currently playing iTween
                iTween.Stop(obj.gameObject);

                obj.Destroyed = true;
				
            }
        }
        if (_parentScreen != null)
        {
            _parentScreen.Remove(this);
        }
        // Resolves to UnityEngine.Object.Destroy, not to this parameterless method; the whole
        // hierarchy is removed at the end of the frame.
        Destroy(gameObject);
    }
    
    /// <summary>
    /// Handles only this component: children are neither notified nor marked, and no tweens are
    /// stopped.
    /// </summary>
    public void DestroyQuick()
    {
        if (Destroyed)
        {
            return;
        }

        Destroyed = true;
        SendMessage("OnRequestDestroy", SendMessageOptions.DontRequireReceiver);

        if (_parentScreen != null)
        {
            _parentScreen.Remove(this);
        }
        Destroy(gameObject);
    }
	
	//----------------------------
    // FTObject private methods
    // 
	// ---------------------------
	
	protected void SetUpdateEnabled(GameObject go, bool value)
	{
		if (!value)
		{
			// The lists are created on the first pause and reused afterwards; resuming clears them
			// rather than dropping them.
			if (_pausedUpdateComponents == null)
			{
				_pausedUpdateComponents = new List<Component>();
				_pausedAnimations = new List<AnimationState>();
				_pausedRigidbodies = new List<Rigidbody>();
				_pausedAudioSources = new List<AudioSource>();
			}
			
			Component[] components = go.GetComponentsInChildren(typeof(Component));
			foreach (Component component in components)
			{
				// FTObject must be tested before MonoBehaviour because it is one. Its
				// _updateEnabled flag is cleared here so that the property reports it as paused.
				if (component is FTObject)
				{
					FTObject ftObj = component as FTObject;
					if (ftObj.enabled)
					{
						ftObj._updateEnabled = false;
						_pausedUpdateComponents.Add(component);
						ftObj.enabled = false;
					}
				}
				else if (component is Animation)
				{
					// Animations are paused per AnimationState, and only states that were enabled
					// are recorded, so stopped clips are not started on resume.
					Animation anim = component as Animation;
					if (anim.enabled)
					{
						foreach (AnimationState state in anim)
						{
							if (state.enabled)
							{
								_pausedAnimations.Add(state);
								state.enabled = false;
							}
						}
					}
				}
				else if (component is AudioSource)
				{
					AudioSource audioSource = component as AudioSource;
					// Only sources that are playing are paused and recorded; idle ones are left
					// alone.
					if (audioSource.enabled && audioSource.isPlaying)
					{
						_pausedAudioSources.Add(audioSource);
						audioSource.Pause();
					}
				}
				else if (component is MonoBehaviour)
				{
					MonoBehaviour mono = component as MonoBehaviour;
					if (mono.enabled)
					{
						_pausedUpdateComponents.Add(component);
						mono.enabled = false;
					}
				}
				else if (component is ParticleEmitter)
				{
					ParticleEmitter particles = component as ParticleEmitter;
					if (particles.enabled)
					{
						_pausedUpdateComponents.Add(component);
						particles.enabled = false;
					}
				}
				else if (component is Rigidbody)
				{
					Rigidbody body = component as Rigidbody;
					// Physics is frozen by making non-kinematic bodies kinematic; bodies that were
					// already kinematic are not recorded and stay kinematic on resume.
					if (!body.isKinematic)
					{
						_pausedRigidbodies.Add(body);
						body.isKinematic = true;
					}
				}
			}
		}
		else if (_pausedUpdateComponents != null)
		{
			foreach (Component pausedComponent in _pausedUpdateComponents)
			{
				// Entries destroyed while paused compare equal to null under Unity's overloaded
				// equality and are skipped.
				if (pausedComponent != null)
				{
					if (pausedComponent is FTObject)
					{
						FTObject pausedObj = pausedComponent as FTObject;
						pausedObj._updateEnabled = true;
						pausedObj.enabled = true;
					}
					else if (pausedComponent is MonoBehaviour)
					{
						(pausedComponent as MonoBehaviour).enabled = true;
					}
					else if (pausedComponent is ParticleEmitter)
					{
						(pausedComponent as ParticleEmitter).enabled = true;
					}
				}
			}
			_pausedUpdateComponents.Clear();
			
			foreach (AnimationState pausedAnimation in _pausedAnimations)
			{
				pausedAnimation.enabled = true;
			}
			_pausedAnimations.Clear();
			
			foreach (Rigidbody pausedBody in _pausedRigidbodies)
			{
				// Bodies destroyed while paused come back as null and are skipped.
				if (pausedBody != null)
				{
					pausedBody.isKinematic = false;
					if (pausedBody.useGravity)
					{
						pausedBody.useGravity = false;
						pausedBody.useGravity = true;
					}
				}
			}
			_pausedRigidbodies.Clear();
		
			foreach (AudioSource pausedSound in _pausedAudioSources)
			{
				// Play restarts paused sounds from the start of the clip, not from the pause
				// point. Sounds destroyed while paused are skipped.
				if (pausedSound != null)
				{
					pausedSound.Play();
				}
			}
			_pausedAudioSources.Clear();
		}
	}	
	
	public void SetRenderEnabled(GameObject go, bool value)
	{
		if (!value)
		{

			// create a list of renderers for the screen if we haven't already
			// set a high array for slower devices
			if (_pausedRendererComponents == null)
			{
				// A starting capacity of 256 avoids list regrowth when hiding large hierarchies.
				_pausedRendererComponents = new List<Component>(256);
			}
			
			Component[] components = go.GetComponentsInChildren(typeof(Component));
			foreach (Component component in components)
			{
				// Renderer, GUIText and GUITexture are the only kinds hidden; anything else under
				// the object keeps drawing.
				if (component is Renderer)
				{
					Renderer renderer = component as Renderer;
					if (renderer.enabled)
					{
						_pausedRendererComponents.Add(renderer);
						renderer.enabled = false;
					}
				}
				else if (component is GUIText)
				{
					GUIText text = component as GUIText;
					if (text.enabled)
					{
						_pausedRendererComponents.Add(text);
						text.enabled = false;
					}
				}
				else if (component is GUITexture)
				{
					GUITexture texture = component as GUITexture;
					if (texture.enabled)
					{
						_pausedRendererComponents.Add(texture);
						texture.enabled = false;
					}
				}
			}
		}
		else if (_pausedRendererComponents != null)
		{
			foreach (Component pausedComponent in _pausedRendererComponents)
			{
				if (pausedComponent != null)
				{
					if (pausedComponent is Renderer)
					{
						(pausedComponent as Renderer).enabled = true;
					}
					else if (pausedComponent is GUIText)
					{
						(pausedComponent as GUIText).enabled = true;
					}
					else if (pausedComponent is GUITexture)
					{
						(pausedComponent as GUITexture).enabled = true;
					}
				}
			}
			_pausedRendererComponents.Clear();
		}
	}
	
	//----------------------------
    // Messaging methods
    // 
	// ---------------------------
	
    public void OnNewFallbackScreen(FTScreen screen)
    {
        // Same test as Start: only unscreened root objects with _attachToScreen set join the new
        // fallback screen.
        if (_parentScreen == null && _attachToScreen && transform.parent == null)
        {
            screen.Add(this);
        }
	}
	
	//----------------------------
    // Static methods
    // 
	// ---------------------------
	
	public static GameObject Create(GameObject original, FTScreen screen = null) 
	{
		GameObject clone = Instantiate(original) as GameObject;
		if (!clone) 
		{
			return null;
		}

		// in debug then strip off the "(Clone)" part of the game object's name
		if (Debug.isDebugBuild) 
		{
			// Instantiate appends "(Clone)", which is seven characters, so the name reverts to the
			// original's; for example, Enemy(Clone) becomes Enemy. Release builds keep the suffix.
			clone.name = clone.name.Substring(0, clone.name.Length - 7);
		}
		
		// The screen is chosen in this order: an explicit screen, else the focused screen from
		// FTScreenManager, else the fallback screen. If all of them are null, the clone joins
		// none.
		FTObject ftObj = clone.GetComponent<FTObject>();
		if (screen == null && ftObj._attachToScreen)
		{
			screen = FTScreenManager.Instance.GetInFocus();
			
			// add to the fallback screen if no available screen
			if (screen == null)
			{
				screen = FTScreenManager.Instance.FallbackScreen;
			}
		}
		if (screen != null)
		{
			screen.Add(ftObj);
		}
		return clone;
	}
	
	//calls to this only make sense for FTO in an AR level that are being added to a parent
	public static GameObject Create(GameObject original, GameObject parent, bool reset_translation = true)
	{
		GameObject clone = Instantiate(original) as GameObject;
		if (!clone) 
		{
			return null;
		}

		// in debug then strip off the "(Clone)" part of the game object's name
		if (Debug.isDebugBuild) 
		{
			clone.name = clone.name.Substring(0, clone.name.Length - 7);
		}
		
		clone.transform.parent = parent.transform;
		
		if(reset_translation)
		{
			// Places the clone at the parent's origin. With false, the clone keeps the world
			// position Instantiate gave it, now expressed relative to the parent.
			clone.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
		
		// Because the clone now has a parent, its own Start will not seek a screen. The FTScreen
		// at the top of the new hierarchy is therefore written straight into every FTObject in the
		// clone, without calling Add.
		FTScreen currentScreen = clone.transform.root.GetComponent<FTScreen>();
		
		//set the parent screen in the Clone FTOs to be the current screen
		if (currentScreen != null)
		{
			FTObject[] instances = clone.GetComponentsInChildren<FTObject>();
			foreach(FTObject instance in instances)
			{
				instance._parentScreen = currentScreen;
			}
		}
			
		return clone;
	}
	
	public static GameObject Create(GameObject original, Vector3 position, Quaternion rotation, FTScreen screen = null)
	{
		GameObject clone = Instantiate(original, position, rotation) as GameObject;
		if (!clone) 
		{
			return null;
		}
		
		// in debug then strip off the "(Clone)" part of the game object's name
		if (Debug.isDebugBuild) 
		{
			clone.name = clone.name.Substring(0, clone.name.Length - 7);
		}

		FTObject ftObj = clone.GetComponent<FTObject>();
		if (screen == null && ftObj._attachToScreen)
		{
			screen = FTScreenManager.Instance.GetInFocus();
			
			// add to the fallback screen if no available screen
			if (screen == null)
			{
				screen = FTScreenManager.Instance.FallbackScreen;
			}
		}
		if (screen != null)
		{
			screen.Add(ftObj);
		}
		return clone;
	}
	
	/// <summary>
	/// Send a message to all FTOs.
	/// </summary>
	public static void BroadcastAllFTO(string func, System.Object msg = null)
	{
		// Covers only active, loaded FTObjects. A game object carrying several FTObject components
		// receives the message once per component, since SendMessage reaches every script on it.
		FTObject[] ftos = FindObjectsOfType(typeof(FTObject)) as FTObject[];
		foreach (FTObject ftobj in ftos)
		{
			ftobj.gameObject.SendMessage(func, msg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
