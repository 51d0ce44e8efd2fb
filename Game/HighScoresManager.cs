/*
 * Builds the high score screen. On the first LateUpdate, PopulateScores shows the totals, fills
 * them from StatsManager and starts a timed state machine. Update then creates one zone's entries
 * every zoneDelay seconds, in order from zone 1 to zone 4. Each zone sits under its own holder
 * object at a fixed offset and rotation. cleanUpLevelEntries destroys the four holders and hides
 * the totals.
 */
using UnityEngine;

public class HighScoresManager : MonoBehaviour {
	
	public SpriteText totalBronze;
	public SpriteText totalSilver;
	public SpriteText totalGold;
	public SpriteText totalScore;
	public SpriteText totalTime;
	public SpriteText totalScoreLabel;
	public SpriteText totalTimeLabel;
	
	public GameObject scoreNormal;
	public GameObject scoreSpeed;
	public GameObject scoreDisaster;
	
	public GameObject zoneTitle;
	
	public GameObject totalsHolder;
	
	float displayTime;
	bool shouldShowScores;
	
	/// <summary>
	/// Each ShowZoneN state means zone N has already been created. Wait means nothing is pending.
	/// </summary>
	public enum ScoreStates 
	{ 
	   Wait , 
	   Initialise,
	   ShowZone1,
	   ShowZone2,
	   ShowZone3,
	   ShowZone4,
	}
	
	float zoneDelay = 0.5f;
	
	bool _isShowing = false;
	ScoreStates _scoreState = ScoreStates.Wait;
	
	GameObject _zone1Scores;
	GameObject _zone2Scores;
	GameObject _zone3Scores;
	GameObject _zone4Scores;
	
	public void LateUpdate()
	{
		if(!_isShowing)
		{
			PopulateScores();
			_isShowing = true;
		}
        
        
	}
	
	public void PopulateScores()
	{
		totalsHolder.SetActiveRecursively(true);
		populateTotalFields();
		
		_scoreState = ScoreStates.Initialise;
		displayTime = FTCore.Instance.Time;
	}
	
	void Update()
	{
		float timeElapsed = FTCore.Instance.Time - displayTime;

		// Thresholds are measured from displayTime. With zoneDelay at 0.5, zones appear after 0.5,
		// 1.0, 1.5 and 2.0 seconds. The else-if chain advances at most one state per frame.
		if(timeElapsed > zoneDelay && _scoreState == ScoreStates.Initialise)
		{
			_zone1Scores = createLevelEntriesForZone(0 , -140 ,435 , 5);
			_scoreState = ScoreStates.ShowZone1;
		}
		else if(timeElapsed > (zoneDelay * 2) && _scoreState == ScoreStates.ShowZone1)
		{
			_zone2Scores = createLevelEntriesForZone(1 , 175 ,410 , 5);
			_scoreState = ScoreStates.ShowZone2;
		}
		else if(timeElapsed > (zoneDelay * 3) && _scoreState == ScoreStates.ShowZone2)
		{
			_zone3Scores = createLevelEntriesForZone(2 , -155 ,170 , 5);
			_scoreState = ScoreStates.ShowZone3;
		}
		else if(timeElapsed > (zoneDelay * 4) && _scoreState == ScoreStates.ShowZone3)
		{
			_zone4Scores = createLevelEntriesForZone(3 , 160 ,145 , 5);
			_scoreState = ScoreStates.ShowZone4;
		}
	}
	
	private void populateTotalFields()
	{
		StatsManager s = StatsManager.Instance;
		
		totalBronze.Text = s.TotalBronzeMedals.ToString();
		totalSilver.Text = s.TotalSilverMedals.ToString();
		totalGold.Text = s.TotalGoldMedals.ToString();
		
		// "f2" keeps two decimals, so 83.456 shows as 83.46s.
		totalTime.Text = s.TotalTime.ToString("f2") + "s"; 
		
		totalScore.Text = s.TotalScore.ToString();
		
		totalScoreLabel.Text = Locale.Text(Locale.L.TOTAL_SCORE);
		totalTimeLabel.Text = Locale.Text(Locale.L.TOTAL_TIME);
	}
	
	GameObject createLevelEntriesForZone(int zoneId, int posX, int posY, int posRot)
	{
		GameObject zoneHolder = new GameObject("zoneHolder_" + zoneId);
		
		System.Collections.Generic.List<SaveLevel> levels = StatsManager.Instance.SavedLevels;

		int levelStartX = 0;
		int levelStartY = 10;
		int levelCounter = 1;
		
		Vector3 zoneOffsetPos = this.gameObject.transform.position + new Vector3(posX, posY, 0);
		
		//calculate levels array position based of zone id
		int levelStart =  (zoneId * 8);
		int levelStop =  levelStart + 8;
		
		// StatsManager.Level limits how many levels are listed. If it is 10, zone id 0 shows 8
		// rows, and zone id 1 is cut to indices 8 and 9. Zone ids 2 and 3 return an empty holder
		// with no title.
		if(StatsManager.Instance.Level <= levelStart)
		{
			return zoneHolder;
		}
		
		if(StatsManager.Instance.Level < levelStop)
		{
			levelStop = StatsManager.Instance.Level;
		}
		
		Vector3 levelPos = new Vector3();
		
		  // The title goes at the top of the zone, and the first row starts 33 units below it.
		  switch(zoneId)
		  {
		      case 0 :
					levelPos = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
				
					addZoneTitle(zoneId , Locale.Text(Locale.L.ZONE_1), levelPos, zoneHolder);
					levelStartY -= 33;
		      break;
			case 1 :
					levelPos = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					addZoneTitle(zoneId , Locale.Text(Locale.L.ZONE_2), levelPos, zoneHolder);
					levelStartY -= 33;
		      break;
			case 2 :
					levelPos = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					addZoneTitle(zoneId , Locale.Text(Locale.L.ZONE_3), levelPos, zoneHolder);
					levelStartY -= 33;
		      break;
			case 3 :
					levelPos = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					addZoneTitle(zoneId , Locale.Text(Locale.L.ZONE_4), levelPos, zoneHolder);
					levelStartY -= 33;
		      break;    
		  }
        	
		
		// Each row sits 25 units below the previous one. With a start y of 10, the title is at 10,
		// the first row at -23 and the second at -48. levelCounter restarts at 1 in each call, so
		// rows are numbered within their zone.
		for(int i = levelStart; i < levelStop ; i++)
		{
			
			switch(levels[i].Type)
			{
				case LevelTypes.LevelKinds.Normal:
					
					GameObject scorePackNormal = Instantiate(scoreNormal) as GameObject;
					scorePackNormal.transform.position = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					scorePackNormal.transform.parent = zoneHolder.transform;
					scorePackNormal.name = i + ". Normal";
					
					LevelScoreNormal scorePackNormalScript = scorePackNormal.GetComponent<LevelScoreNormal>();
					scorePackNormalScript.populateLevelFields(levelCounter, levels[i].Medal, levels[i].Score, levels[i].Percentage);
					
				break;
				case LevelTypes.LevelKinds.Speed:
					
					GameObject scorePackSpeed = Instantiate(scoreSpeed) as GameObject;
					scorePackSpeed.transform.position = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					scorePackSpeed.transform.parent = zoneHolder.transform;
					scorePackSpeed.name = i + ". Speed";
					
					LevelScoreSpeed scorePackSpeedScript = scorePackSpeed.GetComponent<LevelScoreSpeed>();
					scorePackSpeedScript.populateLevelFields(levelCounter, levels[i].Medal, levels[i].LevelTime);
					
				break;
				case LevelTypes.LevelKinds.Disaster:
					
					GameObject scorePackDisaster = Instantiate(scoreDisaster) as GameObject;
					scorePackDisaster.transform.position = zoneOffsetPos + new Vector3(levelStartX, levelStartY, 0);
					scorePackDisaster.transform.parent = zoneHolder.transform;
					scorePackDisaster.name = i + ". Disaster";
					
					LevelScoreDisaster scorePackDisasterScript = scorePackDisaster.GetComponent<LevelScoreDisaster>();
					// Disaster rows show a zone-specific localized message instead of a score or
					// medal.
					string sillyName = string.Empty;
					switch(zoneId)
					{
						case 0 :
						   sillyName = Locale.Text(Locale.L.ZONE_1_DISASTER_MSG);
						break;
						case 1 :
						   sillyName = Locale.Text(Locale.L.ZONE_2_DISASTER_MSG);
						break;
						case 2 :
						   sillyName = Locale.Text(Locale.L.ZONE_3_DISASTER_MSG);
						break;
						case 3 :
						   sillyName = Locale.Text(Locale.L.ZONE_4_DISASTER_MSG);
						break;
					}
					 
					scorePackDisasterScript.populateLevelFields(levelCounter, sillyName);
					
				break;
			}
			
			levelCounter++;
			levelStartY -= 25;			
		}
		
		// The holder keeps its default position at the origin. Setting its rotation therefore
		// swings every child posRot degrees about that point, not about the zone offset.
		zoneHolder.transform.eulerAngles = new Vector3(0, 0, posRot);
		
		return zoneHolder;
	}
	
	void addZoneTitle(int zoneId , string titleString, Vector3 titlePos, GameObject titleParent)
	{
		// Instantiates the title prefab under the zone holder and picks its materials by zone id.
		GameObject zonePack = Instantiate(zoneTitle) as GameObject;
		zonePack.transform.position = titlePos;
		zonePack.transform.parent = titleParent.transform;
		zonePack.name = "ZoneTitle";
		
		HighScoreZoneTitle hsz = zonePack.GetComponent<HighScoreZoneTitle>();
		
		hsz.populateTitleField(titleString);
		hsz.setMaterialId(zoneId);
	}
	
	public void cleanUpLevelEntries()
	{
		// Returning to Wait stops Update from creating zones. LateUpdate will not repopulate
		// afterwards, because _isShowing stays true; only a direct call to PopulateScores restarts
		// the sequence.
		_scoreState = ScoreStates.Wait;
		Destroy(_zone1Scores);
		Destroy(_zone2Scores);
		Destroy(_zone3Scores);
		Destroy(_zone4Scores);
		
		totalsHolder.SetActiveRecursively(false);
	}
	
}
