/*
 * Shows the credits screen once. On the first LateUpdate it fills every label from Locale and
 * fades creditsHolder in with iTween. _creditsDisplaying is never cleared in this code, so the
 * fill and fade happen a single time for the component's lifetime.
 */
using UnityEngine;
using System.Collections;

public class CreditsManager : MonoBehaviour 
{
	public SpriteText designLabel;
	public SpriteText artLabel;
	public SpriteText techLabel;
	public SpriteText threedLabel;
	public SpriteText audioLabel;
	public SpriteText artHelpersLabel;
	public SpriteText levelHelpersLabel;
	public SpriteText sponsoredLabel;
	
	public SpriteText HenryMessage;
	public SpriteText GwenMessage;
	public SpriteText AminataMessage;
	
	

	public GameObject creditsHolder;
		
	private bool _creditsDisplaying;
	
	public void LateUpdate()
	{
		if(!_creditsDisplaying)
		{
			DisplayCredits();
			_creditsDisplaying = true;
		}
        
        
	}
	
	public void DisplayCredits()
	{
		populateCreditFields();
		
		Hashtable hash = new Hashtable();
        hash.Add("alpha", 0.0f);
        hash.Add("easetype", iTween.EaseType.easeOutQuad);
        hash.Add("time", 0.4f);
        // FadeFrom animates from the given alpha of 0 back to the objects' current alpha over 0.4
        // seconds, easing out, so the credits fade in.
        iTween.FadeFrom(creditsHolder, hash);
	}
	
	private void populateCreditFields()
	{
		designLabel.Text = Locale.Text(Locale.L.DESIGN_BY);
		artLabel.Text = Locale.Text(Locale.L.ART_BY);
		techLabel.Text = Locale.Text(Locale.L.PROGRAMMING_BY);
		threedLabel.Text = Locale.Text(Locale.L.THREED_BY);
		audioLabel.Text = Locale.Text(Locale.L.AUDIO_BY);
		artHelpersLabel.Text = Locale.Text(Locale.L.ART_HELPERS);
		levelHelpersLabel.Text = Locale.Text(Locale.L.LEVEL_HELPERS);
		sponsoredLabel.Text = Locale.Text(Locale.L.SPONSORED_BY);
		
		HenryMessage.Text = Locale.Text(Locale.L.FOR_HENRY);
		GwenMessage.Text = Locale.Text(Locale.L.FOR_GWEN);
		AminataMessage.Text = Locale.Text(Locale.L.FOR_AMINATA);
	}
}
