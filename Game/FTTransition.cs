/*
 * Plays configurable entry and exit transitions for a screen object and reports their progress
 * through SendMessage events. TransitionIn and TransitionOut are coroutines meant to be yielded
 * on. Each picks a slide, a camera fade or a cover fade by its TransitionType and starts an iTween
 * tween whose oncomplete calls TweenCompleteCB. It then waits until the nominal time has passed
 * and that callback has set tweenComplete. The in and out directions each have their own type,
 * delay, ease and duration.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("ZalsaLix/FTTransition")]
public class FTTransition : MonoBehaviour {
    public enum TransitionType
    {
        None = 0,
        MoveDown,
        MoveUp,
        MoveLeft,
        MoveRight,
		Fade,
		FadeWhite,
		FadeBlueGradient
    }
	
	public TransitionType transitionIn = TransitionType.None;
	public float delayIn = 0.0f;
	public iTween.EaseType easeTypeIn = iTween.EaseType.linear;
	public float timeIn = 1.0f;
	
	public TransitionType transitionOut = TransitionType.None;
	public float delayOut = 0.0f;
	public iTween.EaseType easeTypeOut = iTween.EaseType.linear;
	public float timeOut = 1.0f;
	
	public GameObject transitionCover;
	
	/// <summary>
	/// Shared by both directions: it is reset at the start of each transition and set by
	/// TweenCompleteCB, so running in and out together would let one tween's completion end the
	/// other's wait.
	/// </summary>
	private bool tweenComplete = false;
	
	public IEnumerator TransitionIn(){
	    tweenComplete = false;

		// Started but not yielded, so OnScreenTransitionOnStart fires after delayIn while the
		// tween below runs its own delay in parallel.
		StartCoroutine(TransitionInMessage());
		
		switch (transitionIn)
		{
			case TransitionType.MoveDown:
			case TransitionType.MoveUp:
			case TransitionType.MoveLeft:
			case TransitionType.MoveRight:
                yield return StartCoroutine(MoveIn());
				break;
			case TransitionType.Fade:
				// Fade in: CameraFadeFrom with amount 1 starts the overlay fully opaque and clears
				// it over timeIn after delayIn. The overlay is destroyed once the wait ends.
				iTween.CameraFadeAdd().layer = gameObject.layer;
				iTween.CameraFadeFrom(iTween.Hash("amount", 1.0f, "time", timeIn, "delay", delayIn,
					"oncomplete", "TweenCompleteCB", "oncompletetarget", gameObject, "easetype", easeTypeIn));
				yield return StartCoroutine(TransitionInWaitComplete());
				iTween.CameraFadeDestroy();
				break;
			case TransitionType.FadeWhite:
				// Same as Fade, but the overlay texture is solid white.
				iTween.CameraFadeAdd(iTween.CameraTexture(new Color(1.0f, 1.0f, 1.0f, 1.0f))).layer = gameObject.layer;
				iTween.CameraFadeFrom(iTween.Hash("amount", 1.0f, "time", timeIn, "delay", delayIn,
					"oncomplete", "TweenCompleteCB", "oncompletetarget", gameObject, "easetype", easeTypeIn));
				yield return StartCoroutine(TransitionInWaitComplete());
				iTween.CameraFadeDestroy();
				break;
			case TransitionType.FadeBlueGradient:
				// The cover starts at full alpha and iTween fades it to 0; it stays active
				// afterwards, only transparent.
				transitionCover.renderer.material.SetColor("_Color", new Color( 1,1,1,1));
				transitionCover.active = true;
                Hashtable htFadeIn = new Hashtable();	
                htFadeIn.Add("alpha", 0.0f);
                htFadeIn.Add("delay", delayIn);
                htFadeIn.Add("oncomplete", "TweenCompleteCB");
                htFadeIn.Add("oncompletetarget", gameObject);
                htFadeIn.Add("easetype", easeTypeIn);
                htFadeIn.Add("time", timeIn);
                iTween.FadeTo(transitionCover, htFadeIn);
				yield return StartCoroutine(TransitionInWaitComplete());
				
				iTween.Stop(transitionCover);
                break;
            default:
				// With no tween, only the delay is waited, so the end event still comes after
				// delayIn.
				if (delayIn != 0.0f)
				{
				     yield return new WaitForSeconds(delayIn);
				}
                break;
        }
        SendMessage("OnScreenTransitionOnEnd", SendMessageOptions.DontRequireReceiver);
    }
	
	public IEnumerator TransitionInMessage(){
		if (delayIn != 0.0f)
		{
		     yield return new WaitForSeconds(delayIn);
		}
		
		SendMessage("OnScreenTransitionOnStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public IEnumerator TransitionOut(){

        tweenComplete = false;
		// Out waits its delay up front, so the tweens below carry no delay of their own and their
		// wait covers only timeOut.
		if (delayOut != 0.0f)
		{
		     yield return new WaitForSeconds(delayOut);
		}
		
		SendMessage("OnScreenTransitionOutStart", SendMessageOptions.DontRequireReceiver);

		
		switch (transitionOut)
        {
            case TransitionType.MoveDown:
            case TransitionType.MoveUp:
            case TransitionType.MoveLeft:
            case TransitionType.MoveRight:
                yield return StartCoroutine(MoveOut());
                break;
			case TransitionType.Fade:
				iTween.CameraFadeAdd().layer = gameObject.layer;
				// CameraFadeTo with amount 1 fades the overlay up to fully opaque, and the overlay
				// is removed once the wait ends.
				iTween.CameraFadeTo(iTween.Hash("amount", 1.0f, "time", timeOut,
					"oncomplete", "TweenCompleteCB", "oncompletetarget", gameObject, "easetype", easeTypeOut));
				yield return StartCoroutine(TransitionOutWaitComplete());
				iTween.CameraFadeDestroy();
				break;
			case TransitionType.FadeWhite:
				iTween.CameraFadeAdd(iTween.CameraTexture(new Color(1.0f, 1.0f, 1.0f, 1.0f))).layer = gameObject.layer;
				iTween.CameraFadeTo(iTween.Hash("amount", 1.0f, "time", timeOut,
					"oncomplete", "TweenCompleteCB", "oncompletetarget", gameObject, "easetype", easeTypeOut));
				yield return StartCoroutine(TransitionOutWaitComplete());
				iTween.CameraFadeDestroy();
				break;
			case TransitionType.FadeBlueGradient:
				// Cover fade out: effects are hidden first, then the cover goes from alpha 0 to 1
				// over timeOut.
				if(HudManager.Instance != null)
				{
					HudManager.Instance.hideEffects();
				}
				transitionCover.renderer.material.SetColor("_Color", new Color( 1,1,1,0));
				transitionCover.active = true;
                Hashtable htFadeOut = new Hashtable();	
                htFadeOut.Add("alpha", 1.0f);
                htFadeOut.Add("oncomplete", "TweenCompleteCB");
                htFadeOut.Add("oncompletetarget", gameObject);
                htFadeOut.Add("easetype", easeTypeOut);
                htFadeOut.Add("time", timeOut);
                iTween.FadeTo(transitionCover, htFadeOut);
				yield return StartCoroutine(TransitionOutWaitComplete());
				
				// set the vignette to black before fading it out, to avoid a white
				// filled screen for a single frame blinding the player
				FTCore.Instance.VignetteMaterial.color = Color.black;
				
				iTween.Stop(transitionCover);
                break;
		}
		
		SendMessage("OnScreenTransitionOffEnd", SendMessageOptions.DontRequireReceiver);
	}
	
	public IEnumerator TransitionInWaitComplete(){
		// Waits at least delay plus duration, even if the callback came earlier, then polls every
		// 0.01 seconds. If TweenCompleteCB never runs, this coroutine never ends.
		yield return new WaitForSeconds(timeIn + delayIn);
        while (!tweenComplete)
        {
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator TransitionOutWaitComplete()
    {
        // No delay term here, because TransitionOut has already waited delayOut.
        yield return new WaitForSeconds(timeOut);
        while (!tweenComplete)
        {
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Target of every tween's oncomplete, which iTween calls by name, so the method must keep this
    /// name.
    /// </summary>
    public void TweenCompleteCB()
    {
        tweenComplete = true;
    }
	
	// Moving within a screen
	
	public IEnumerator MoveIn()
    {
        Hashtable ht = new Hashtable();

        switch (transitionIn)
        {
            // MoveFrom places the object at the given world coordinate and tweens it back to where
            // it is. MoveDown therefore enters from y = 1 and MoveLeft from x = 1, while MoveUp
            // and MoveRight mirror them with -1.
            case TransitionType.MoveDown:
                ht.Add("axis", "y");
                ht.Add("y", 1.0f);
                break;
            case TransitionType.MoveUp:
                ht.Add("axis", "y");
                ht.Add("y", -1.0f);
                break;
            case TransitionType.MoveLeft:
                ht.Add("axis", "x");
                ht.Add("x", 1.0f);
                break;
            case TransitionType.MoveRight:
                ht.Add("axis", "x");
                ht.Add("x", -1.0f);
                break;
        }

        ht.Add("time", timeIn);
        ht.Add("delay", delayIn);
        // No oncompletetarget is given, so iTween calls TweenCompleteCB on the tweened object,
        // which is this one.
        ht.Add("oncomplete", "TweenCompleteCB");
        ht.Add("easetype", easeTypeIn);

        iTween.MoveFrom(gameObject, ht);

        yield return StartCoroutine(TransitionInWaitComplete());
    }

    public IEnumerator MoveOut()
    {
        Hashtable ht = new Hashtable();
        // Saved so the object can return after sliding away and be ready for the next
        // TransitionIn.
        Vector3 position = transform.localPosition;

        switch (transitionOut)
        {
            case TransitionType.MoveDown:
                ht.Add("axis", "y");
                ht.Add("y", -1.0f);
                break;
            case TransitionType.MoveUp:
                ht.Add("axis", "y");
                ht.Add("y", 1.0f);
                break;
            case TransitionType.MoveLeft:
                ht.Add("axis", "x");
                ht.Add("x", -1.0f);
                break;
            case TransitionType.MoveRight:
                ht.Add("axis", "x");
                ht.Add("x", 1.0f);
                break;
        }

        ht.Add("time", timeOut);
        ht.Add("oncomplete", "TweenCompleteCB");
        ht.Add("easetype", easeTypeOut);

        iTween.MoveTo(gameObject, ht);

        yield return StartCoroutine(TransitionOutWaitComplete());

        // return to the original position
        transform.localPosition = position;
    }
}
