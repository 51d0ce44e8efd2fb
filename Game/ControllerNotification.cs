/*
 * On Start, fills the controller prompt's title and two tip lines with localized text and shows
 * the tips holder. ShowTip activates or deactivates that holder together with all its children.
 */
using UnityEngine;

public class ControllerNotification : MonoBehaviour {

	public SpriteText controllerTitle;
	public SpriteText controllerTip;
	public SpriteText controllerTipTwo;
	public GameObject tipsHolder;
	public GameObject floppyFish;
	
	void Start () {
		controllerTitle.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER);
		controllerTip.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER_DESCR);
		controllerTipTwo.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER_DESCR_TWO);
		
		ShowTip(true);
	}
	
	public void ShowTip(bool shouldShow)
	{
		tipsHolder.SetActiveRecursively(shouldShow);
	}
}
