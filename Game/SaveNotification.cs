/*
 * A saving prompt. Start fills the title and tip with localized text, StartSaveLoad calls
 * StatsManager.SetupStats, and ShowTip activates or deactivates the tips holder with all its
 * children.
 */
using UnityEngine;

public class SaveNotification : MonoBehaviour {

	public SpriteText savingTitle;
	public SpriteText saveTip;
	public GameObject tipsHolder;
	public GameObject floppyFish;

	void Start () {
		savingTitle.Text = Locale.Text(Locale.L.PROMPT_SAVING);
		saveTip.Text = Locale.Text(Locale.L.PROMPT_SAVING_DESCR);
	}
	
	public void StartSaveLoad()
	{
		StatsManager.Instance.SetupStats();
	}
	
	public void ShowTip(bool shouldShow)
	{
		tipsHolder.SetActiveRecursively(shouldShow);
	}

}
