// Stand-in for EZ GUI's UIPanelBase, UIPanel, UIPanelManager and EZTransition (the UI kit is not available here).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// One run of a panel transition, handed to the completion delegates.
public class EZTransition
{
}

public class UIPanelManager : MonoBehaviour
{
	public enum SHOW_MODE
	{
		BringInForward,
		BringInBack,
		DismissForward,
		DismissBack
	}
}

public abstract class UIPanelBase : MonoBehaviour
{
	public delegate void TransitionCompleteDelegate(UIPanelBase panel, EZTransition transition);

	// How long a bring-in or dismiss transition plays.
	const float TransitionTime = 0.3f;

	List<TransitionCompleteDelegate> _tempDelegates = new List<TransitionCompleteDelegate>();

	// Whether the panel's controls take input.
	public bool controlIsEnabled { get; set; } = true;

	/// <summary>
	/// Called once when the next transition started completes, then dropped.
	/// </summary>
	public void AddTempTransitionDelegate(TransitionCompleteDelegate del)
	{
		_tempDelegates.Add(del);
	}

	/// <summary>
	/// A panel brought in while inactive is activated first. Dismissing leaves hiding to the
	/// caller, whose delegate runs at the end.
	/// </summary>
	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		if ((mode == UIPanelManager.SHOW_MODE.BringInForward || mode == UIPanelManager.SHOW_MODE.BringInBack) && !gameObject.active)
		{
			gameObject.SetActiveRecursively(true);
		}
		TransitionCompleteDelegate[] delegates = _tempDelegates.ToArray();
		_tempDelegates.Clear();
		StartCoroutine(PlayTransition(new EZTransition(), delegates));
	}

	IEnumerator PlayTransition(EZTransition transition, TransitionCompleteDelegate[] delegates)
	{
		yield return new WaitForSeconds(TransitionTime);
		foreach (TransitionCompleteDelegate del in delegates)
		{
			del(this, transition);
		}
	}
}

public class UIPanel : UIPanelBase
{
}
