/*
 * Drives the select, back, skip, choose and quit button prompts shown on menu screens. On the
 * first LateUpdate it records the top, top-top and bottom positions, fills in the localized prompt
 * text and sizes each background to its text. SetPrompts then shows, hides and places the holders
 * for one PromptStates value, and picks the big or small go/back icons depending on whether
 * InputManager reports a controller. Calls made before that first LateUpdate are held back and
 * applied once setup has run.
 */
using UnityEngine;

public class ButtonPrompts : MonoBehaviour {
	public SpriteText SelectText;
	public SpriteText BackText;
	public SpriteText SkipText;
	public GameObject SelectBg;
	public GameObject BackBg;
	public GameObject SkipBg;
	
	public GameObject SelectHolder;
	public GameObject BackHolder;
	public GameObject SkipHolder;
	public GameObject ChooseHolder;
	public GameObject QuitHolder;
	public GameObject GoIconBig;
	public GameObject GoIconSmall;
	public GameObject BackIconBig;
	public GameObject BackIconSmall;
	public float topTopY;
	public float topY;
	public float bottomY;
	private Vector3 topTopPosition;
	private Vector3 topPosition;
	private Vector3 bottomPosition;
	
	private bool _promptsSetUp;
	/// <summary>
	/// Holds only the most recent state requested before setup; if SetPrompts is never called
	/// early, None is applied and every prompt is hidden.
	/// </summary>
	private PromptStates _nextPromptState = PromptStates.None;
	
	public enum PromptStates{
		SelectBack,
		Select,
		Back,
		Skip,
		None
	}

	public void LateUpdate()
	{
		// make correct setup on first update. not possible to do in Awake()
		if (!_promptsSetUp)
		{
			if (SelectHolder != null)
			{
				topPosition = SelectHolder.transform.position;
				topPosition.y = topY;
				SelectText.Text = Locale.Text(Locale.L.PROMPT_SELECT);
				ScaleBg(SelectText, SelectBg);
			}
			if (BackHolder != null)
			{
				bottomPosition = BackHolder.transform.position;
				bottomPosition.y = bottomY;
				BackText.Text = Locale.Text(Locale.L.PROMPT_BACK);
				ScaleBg(BackText, BackBg);
			}
			if (SkipHolder != null)
			{
				SkipText.Text = Locale.Text(Locale.L.PROMPT_SKIP);
				ScaleBg(SkipText, SkipBg);
			}
			if (ChooseHolder != null)
			{
				// Takes x and z from SelectHolder, not ChooseHolder, and only y from topTopY.
				topTopPosition = SelectHolder.transform.position;
				topTopPosition.y = topTopY;
			}
			
			_promptsSetUp = true;
			// Reads the state stored by SetPrompts; it must come after _promptsSetUp is set, or
			// SetPrompts would store it again and return.
			SetPrompts(_nextPromptState); // in case set before was set up
		}
	}
	
	public void SetPrompts(PromptStates pState){
		if (!_promptsSetUp)
		{
			_nextPromptState = pState;
			return; // will be set on first update
		}
		// The Back, Select and SelectBack cases use SelectHolder, BackHolder and QuitHolder
		// without null checks, so those must be assigned; only None checks every holder. Skip
		// turns SkipHolder on without hiding any other holder.
		switch(pState){
		case PromptStates.Back:
			BackHolder.transform.position = bottomPosition;
			BackHolder.SetActiveRecursively(true);
			SelectHolder.SetActiveRecursively(false);
			QuitHolder.SetActiveRecursively(false);
			// With a controller the small icons show; without one the big icons show and
			// ChooseHolder is shown or hidden depending on the case.
			if (InputManager.Instance.haveController())
			{
				if (BackIconBig != null)	BackIconBig.active = false;
				if (BackIconSmall != null)	BackIconSmall.active = true;
			}
			else
			{
				if (BackIconBig != null)	BackIconBig.active = true;
				if (BackIconSmall != null)	BackIconSmall.active = false;
				if (ChooseHolder != null)	ChooseHolder.SetActiveRecursively(false);
			}
			break;
		case PromptStates.Select:
			SelectHolder.transform.position = topPosition;
			QuitHolder.transform.position = bottomPosition;
			SelectHolder.SetActiveRecursively(true);
			BackHolder.SetActiveRecursively(false);
			QuitHolder.SetActiveRecursively(true);
			if (InputManager.Instance.haveController())
			{
				if (GoIconBig != null)	GoIconBig.active = false;
				if (GoIconSmall != null)	GoIconSmall.active = true;
			}
			else
			{
				if (GoIconBig != null)	GoIconBig.active = true;
				if (GoIconSmall != null)	GoIconSmall.active = false;
				if (ChooseHolder != null)
				{
					ChooseHolder.SetActiveRecursively(true);
					ChooseHolder.transform.position = topTopPosition;
				}
			}
			break;
		case PromptStates.SelectBack:
			SelectHolder.transform.position = topPosition;
			BackHolder.transform.position = bottomPosition;
			SelectHolder.SetActiveRecursively(true);
			BackHolder.SetActiveRecursively(true);
			QuitHolder.SetActiveRecursively(false);
			if (InputManager.Instance.haveController())
			{
				if (GoIconBig != null)	GoIconBig.active = false;
				if (BackIconBig != null)	BackIconBig.active = false;
				if (GoIconSmall != null)	GoIconSmall.active = true;
				if (BackIconSmall != null)	BackIconSmall.active = true;
			}
			else
			{
				if (GoIconBig != null)	GoIconBig.active = true;
				if (BackIconBig != null)	BackIconBig.active = true;
				if (GoIconSmall != null)	GoIconSmall.active = false;
				if (BackIconSmall != null)	BackIconSmall.active = false;
				if (ChooseHolder != null)
				{
					SelectHolder.transform.position = topPosition;
					BackHolder.transform.position = bottomPosition;
					ChooseHolder.SetActiveRecursively(true);
					ChooseHolder.transform.position = topTopPosition;
				}
			}
			break;
		case PromptStates.Skip:
			SkipHolder.SetActiveRecursively(true);
			if (InputManager.Instance.haveController())
			{
				if (GoIconBig != null)	GoIconBig.active = false;
				if (GoIconSmall != null)	GoIconSmall.active = true;
			}
			else
			{
				if (GoIconBig != null)	GoIconBig.active = true;
				if (GoIconSmall != null)	GoIconSmall.active = false;
			}
			break;
		case PromptStates.None:
			if (BackHolder != null)		BackHolder.SetActiveRecursively(false);
			if (SelectHolder != null)	SelectHolder.SetActiveRecursively(false);
			if (SkipHolder != null)		SkipHolder.SetActiveRecursively(false);
			if (ChooseHolder != null)	ChooseHolder.SetActiveRecursively(false);
			if (QuitHolder != null)	QuitHolder.SetActiveRecursively(false);
			break;
		
		}
	}
	
	private void ScaleBg(SpriteText pTxt, GameObject pBg)
	{
		// scale BG to fit text
		Vector3 scale = pBg.transform.localScale;
		// Width scale is the text's world width divided by 150 plus 0.1, e.g. a 300-unit-wide text
		// gives 2.1, or 2.35 with no controller.
		scale.x = (pTxt.renderer.bounds.max.x - pTxt.renderer.bounds.min.x)/150;
		scale.x += 0.1f;
		if (!InputManager.Instance.haveController())
		{
			scale.x += 0.25f; // add scale for small prompt buttons
		}
		pBg.transform.localScale = scale;
		
		float bgMove = 18;
		if (!InputManager.Instance.haveController())
		{
			bgMove += 12; // add move for small buttons
		}
		Vector3 pos = pBg.transform.position;
		// The background is centred on the text plus a rightward shift of 18 units, or 30 with no
		// controller.
		pos.x = pTxt.renderer.bounds.center.x + bgMove;
		pBg.transform.position = pos;
		
	}
	
}
