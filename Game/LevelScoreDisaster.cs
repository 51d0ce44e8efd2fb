/*
 * Fills a disaster level row with the level's number within its zone and the message passed in.
 * This row has no medal or score.
 */
using UnityEngine;

public class LevelScoreDisaster : MonoBehaviour {
	
	public SpriteText numberField;
	public SpriteText sillyField;
	
	public void populateLevelFields(int levelNumber , string sillyMsg)
	{
		numberField.Text = levelNumber.ToString();
		sillyField.Text = sillyMsg;
	}	
}
