/*
 * Keeps a stack of screens, whose top has focus, and a registry of screens by name; it lives as a
 * component on FTCore's system object. Push, Pop and Swap are coroutines and must be run with
 * StartCoroutine. While a screen's FTTransition plays they turn off updates, then re-enable the
 * top screen and walk down the stack. On that walk, allowEnable and allowRenderEnable on each
 * screen decide whether the screens beneath it keep updating and rendering.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FTScreenManager : FTObject
{
	private static FTScreenManager _instance = null;

	private Dictionary<string, FTScreen>	_screensByName = new Dictionary<string, FTScreen>();
	private List<FTScreen>					_screenStack = new List<FTScreen>(16);
	private FTScreen						_fallbackScreen = null;
	private static bool						_destroyed = false;

	public FTScreen		FallbackScreen
	{
		get {
			return _fallbackScreen;
		}

		set {
			_fallbackScreen = value;
			if (value != null)
			{
				BroadcastAllFTO("OnNewFallbackScreen", value);
			}
		}
	}

	public static FTScreenManager Instance
	{
		get { 
			if (_instance == null && !_destroyed)
				_instance = FTCore.Instance.GetComponent<FTScreenManager>();
			return _instance;
		}
	}

	public float Time {
		get {
			FTScreen screen = GetInFocus();
			if(screen)
				return screen.Time;
			return 0;
		}
	}
	
	protected void Awake()
	{
		_attachToScreen = false;					// cyclic reference check
	}
	
	private void OnDestroy()
	{
		_destroyed = true;
	}
	
	public FTScreen FindScreen(string name)
	{
		FTScreen screen;
		_screensByName.TryGetValue(name, out screen);
		return screen;
	}
		
	public bool OnStack(FTScreen screen)
	{
		return _screenStack.Contains(screen);
	}
	
	public FTScreen GetInFocus()
	{
		FTScreen screen = GetTop();
		// Returns null while the top screen's update is off, as during a Push or Pop transition.
		if (screen && screen.UpdateEnabled)
		{
			return screen;
		}

		return null;
	}
	
	public FTScreen GetTop()
	{
		int count = _screenStack.Count;
		if (count != 0)
		{
			return _screenStack[count - 1];
		}
		return null;
	}
	
	public List<FTScreen> GetStack()
	{
		return _screenStack;
	}

    public int GetStackCount()
    {
        return _screenStack.Count;
    }
	
	public void AddScreen(FTScreen screen)
	{
		// Dictionary.Add throws on a duplicate name, so Push checks FindScreen first.
		_screensByName.Add(screen.name, screen);
	}
	
	/// <summary>
	/// Also clears the fallback if it was this screen, so FallbackScreen does not keep a removed
	/// screen.
	/// </summary>
	public void RemoveScreen(FTScreen screen)
	{
		if (_screenStack.Contains(screen))
			_screenStack.Remove(screen);
		_screensByName.Remove(screen.name);
		if (_fallbackScreen == screen)
		{
			_fallbackScreen = null;
		}
	}
	
	public IEnumerator Push(FTScreen screen, bool activate = true)
	{
		if (_screenStack.Contains(screen))
		{
			yield break;
		}

		if (FindScreen(screen.name) == null)
		{
			AddScreen(screen);
		}

		// Without activation the screen is only appended, and no screen's update or render state
		// changes.
		if (!activate)
		{
			_screenStack.Add(screen);
			yield break;
		}

		_screenStack.Add(screen);
		screen.BroadcastMessage("OnScreenPushed", SendMessageOptions.DontRequireReceiver);
		if (!screen.enableInTransition)
		{
			screen.DeactivateUpdate();
		}
		else
		{
			screen.ActivateUpdate();
		}
		screen.ActivateRender();
		for (int i = _screenStack.Count - 2; i >= 0; i--)
		{
			_screenStack[i].DeactivateUpdate();
		}

		// Check if there is a transition to invoke
		FTTransition transition = screen.GetComponent<FTTransition>();
		if (transition)
		{
			yield return StartCoroutine(transition.TransitionIn());
		}

		if (!screen.enableInTransition)
		{
			screen.ActivateUpdate();
		}

		bool enable = true;
		bool render_enable = true;
		// Once the walk passes a screen with allowEnable false, every screen below it is disabled,
		// and the same holds for rendering. For stack A, B, C where only B disallows, B still
		// updates because C allows it, but A does not.
		for (int i = _screenStack.Count - 2; i >= 0; i--)
		{
			if (!_screenStack[i + 1].allowEnable)
			{
				enable = false;
			}

			if (!_screenStack[i + 1].allowRenderEnable)
			{
				render_enable = false;
			}
			
			if (enable)
			{
				_screenStack[i].ActivateUpdate();
			}
			else
			{
				_screenStack[i].DeactivateUpdate();
			}
			
			if (render_enable)
			{
				_screenStack[i].ActivateRender();
			}
			else
			{
				_screenStack[i].DeactivateRender();
			}
		}
	}
	
	public IEnumerator Pop(bool destroy = true, bool activate = true)
	{
		if (_screenStack.Count == 0)
		{
			yield break;
		}
		FTScreen screen = GetTop();
		
		// Every screen, the top included, stops updating before the top's transition out runs.
		for (int i = _screenStack.Count - 1; i >= 0; i--)
		{
			_screenStack[i].DeactivateUpdate();
		}
		
		FTTransition transition = screen.GetComponent<FTTransition>();
		if (transition)
		{
			yield return StartCoroutine(transition.TransitionOut());
		}
		
		_screenStack.RemoveAt(_screenStack.Count - 1);
		
		screen.DeactivateRender();
		if (destroy)
		{
			screen.Destroy();
		}
		// With activate false every remaining screen is left with update off, for a caller that
		// sets state itself, as Swap does.
		if (activate)
		{
			screen = GetTop();
			if (screen != null)
			{
				screen.ActivateUpdate();
				screen.ActivateRender();
				
				bool enable = true;
				bool render_enable = true;
				for (int i = _screenStack.Count - 2; i >= 0 ; i--)
				{
					if (!_screenStack[i + 1].allowEnable)
					{
						enable = false;
					}
				
					if (!_screenStack[i + 1].allowRenderEnable)
					{
						render_enable = false;
					}
					
					if (enable)
					{
						_screenStack[i].ActivateUpdate();
					}
					else
					{
						_screenStack[i].DeactivateUpdate();
					}
					
					if (render_enable)
					{
						_screenStack[i].ActivateRender();
					}
					else
					{
						_screenStack[i].DeactivateRender();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the incoming screen first, then pops and destroys the current top without reactivating
	/// what lies beneath. It then pushes the new screen, and that Push sets the states below it.
	/// </summary>
	public IEnumerator Swap(FTScreen screen, bool destroy = true)
	{
		screen.DeactivateUpdate();
		screen.DeactivateRender();
		yield return StartCoroutine(Pop(true, false));
		yield return StartCoroutine(Push(screen));
	}
}
