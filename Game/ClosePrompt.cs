using UnityEngine;

/// <summary>
/// Localises the Close prompt, sizes its background and shows it at its scene position.
/// </summary>
public class ClosePrompt : MonoBehaviour {
	public SpriteText CloseText;
	public GameObject CloseBg;
	public GameObject CloseHolder;
	private Vector3 topPosition;
	private Vector3 bottomPosition;
	private bool _promptsSetUp;
	
	public void LateUpdate()
	{
		// make correct setup on first update. not possible to do in Awake()
		if (!_promptsSetUp)
		{
			if (CloseHolder != null)
			{
				// The holder's own scene position is kept as its resting place and reapplied by
				// SetPrompts.
				bottomPosition = CloseHolder.transform.position;
				CloseText.Text = Locale.Text(Locale.L.BTN_CLOSE);
				ScaleBg(CloseText, CloseBg);
			}
			_promptsSetUp = true;
			SetPrompts();
		}
	}
	
	public void SetPrompts(){
		if (!_promptsSetUp)
		{
			// Calls before the first LateUpdate do nothing. LateUpdate calls this again once setup
			// is done.
			return; // will be set on first update
		}
		CloseHolder.transform.position = bottomPosition;
		CloseHolder.SetActiveRecursively(true);
	}
	
	private void ScaleBg(SpriteText pTxt, GameObject pBg)
	{
		// scale BG to fit text
		Vector3 scale = pBg.transform.localScale;
		// Same fit as ButtonPrompts with a controller: width over 150 plus 0.1, shifted 18 units
		// right.
		scale.x = (pTxt.renderer.bounds.max.x - pTxt.renderer.bounds.min.x)/150;
		scale.x += 0.1f;
		pBg.transform.localScale = scale;
		
		float bgMove = 18;
		Vector3 pos = pBg.transform.position;
		pos.x = pTxt.renderer.bounds.center.x + bgMove;
		pBg.transform.position = pos;
		
	}
	

}
