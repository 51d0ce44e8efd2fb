/*
 * Fills a speed level row with its number and time, and sets the medal material for Bronze, Silver
 * or Gold. For None, it hides the medal renderer.
 */
using UnityEngine;

public class LevelScoreSpeed : MonoBehaviour {
	
	public MeshRenderer medalRenderer;
	public SpriteText numberField;
	public SpriteText timeField;
	
	
	public Material bronzeMedal;
	public Material silverMedal;
	public Material goldMedal;
	
	public void populateLevelFields(int levelNumber, StatsManager.MedalType medalType, float time) 
	{
		numberField.Text = levelNumber.ToString();
		// The time uses the default float format plus "s", so 12.5 shows as 12.5s, with no fixed
		// number of decimals.
		timeField.Text = time.ToString()  + "s";
		 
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
