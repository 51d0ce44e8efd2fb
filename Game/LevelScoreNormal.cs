/*
 * Fills a normal level row with its number and score, and shows the medal material for Bronze,
 * Silver or Gold. For None, it hides the medal renderer instead.
 */
using UnityEngine;

public class LevelScoreNormal : MonoBehaviour {
	
	public MeshRenderer medalRenderer;
	public SpriteText numberField;
	public SpriteText pcentField;
	public SpriteText scoreField;
	
	public Material bronzeMedal;
	public Material silverMedal;
	public Material goldMedal;
		
	public void populateLevelFields(int levelNumber, StatsManager.MedalType medalType, int score, int pCent) 
	{
		numberField.Text = levelNumber.ToString();
		
		scoreField.Text = score.ToString();
		
		// The renderer is re-enabled first, so None is the only case that hides it. Any other enum
		// value leaves the current material in place.
		medalRenderer.enabled = true;	
		
		switch(medalType)
		{
		   case StatsManager.MedalType.Bronze:
				medalRenderer.sharedMaterial = bronzeMedal;
		   break;
		   case StatsManager.MedalType.Silver:
				medalRenderer.sharedMaterial = silverMedal;
		   break;
		   case StatsManager.MedalType.Gold:
				medalRenderer.sharedMaterial = goldMedal;
		   break;
		   case StatsManager.MedalType.None:
				medalRenderer.enabled = false;
		   break;
		   default:
		   break;
		}
	}
}
