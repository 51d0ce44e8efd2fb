/*
 * Turns a menu globe into a zone and level picker: iTween rotations bring the chosen zone or level
 * dot to face the view, material swaps show lock and selection state, and breadcrumb and
 * collectible text is filled from StatsManager progress. Zone mode runs highlightZone, then
 * rotateToZone, then showZoneInfo, chained by tween callbacks. Level mode runs setZoneVars,
 * setLevelStates and highlightLevel. Both modes share _zoneIndex, _levelIndex and the _curr*
 * aliases that setZoneVars points at one zone's arrays. Start must run first, since it finds the
 * crumb texts and fills every rotation table.
 */
using UnityEngine;
using System.Collections;

public class GlobeManager : MonoBehaviour {

    /// <summary>
    /// Number of level dots in each zone, and also the stride from a zone to the global level index
    /// (zone 2 starts at 16).
    /// </summary>
    const int ZONE_LEVELS = 8;
	/// <summary>
	/// Seconds for each globe rotation tween; dot scale tweens use half of this.
	/// </summary>
	public float zoneRotateTime = 0.2f;
	public iTween.EaseType easeTypeZoneRotate = iTween.EaseType.easeInOutQuad;
	
	/// <summary>
	/// Level dots of each zone, indexed by level within the zone; they line up with the matching
	/// LevelTypes.ZoneN kinds and _zoneNDotRots angles.
	/// </summary>
	public GameObject[] dotsZone1;
    public GameObject[] dotsZone2;
    public GameObject[] dotsZone3;
    public GameObject[] dotsZone4;
	
    /// <summary>
    /// Index 0 is used for a deselected dot, 1 for the highlighted dot, and 2 for dots past the
    /// level the player has reached.
    /// </summary>
    public Material[] dotMaterialsNormal;
	public Material[] dotMaterialsSpeed;
    public Material[] dotMaterialsDisaster;
	
	public GameObject dotHolderZone1;
    public GameObject dotHolderZone2;
    public GameObject dotHolderZone3;
    public GameObject dotHolderZone4;
	
	/// <summary>
	/// Both indexed by zone: the first is shown while browsing zones, the second while picking
	/// levels.
	/// </summary>
	public Material[] zoneMaterials;
	public Material[] zoneSelectedMaterials;
	
	public GameObject lockedZonePadlock;
    public AudioClip lockedZoneAudio;
	
	public Material defaultMaterial;
	
	/// <summary>
	/// Four patches, switched on by checkDisasterPatches as the player's level passes each
	/// threshold.
	/// </summary>
	public GameObject[] DisasterPatches;
	
	public GameObject levelUnlockedEffect;
	public AudioClip levelUnlockedAudio;
	
	public GameObject zoneUnlockedEffect;
	public AudioClip zoneUnlockedAudio;
	
	public AudioSource AudioEffectSource;
	
	public GameObject CollectiblesLevel;
	public GameObject CollectiblesZone;
	
	public SpriteText ZoneHoopsNeeded;
	public SpriteText ZoneStarsNeeded;
    
	/// <summary>
	/// Indexed by a saved level's Medal value cast to int.
	/// </summary>
	public Material[] MedalMaterials;
	public GameObject LevelMedal;
	
	public GameObject LevelHoopsObject;
	public GameObject LevelStarsObject;
	
	public SpriteText LevelScore;
	public SpriteText LevelHoopsGot;
	public SpriteText LevelHoopsTotal;
	public SpriteText LevelStarsGot;
	public SpriteText LevelStarsTotal;
	
    private MainMenuManager _mainMenu;
	
	/// <summary>
	/// Euler angles the globe tweens to so that each zone faces the view; its length of 4 sets the
	/// wrap in rotateToZone.
	/// </summary>
	private Vector3[] _zoneRotations;
	
    private Vector3[] _zone1DotRots;
    private Vector3[] _zone2DotRots;
    private Vector3[] _zone3DotRots;
    private Vector3[] _zone4DotRots;
    /// <summary>
    /// Aliases to the current zone's dots, holder, dot angles and level kinds, assigned only by
    /// setZoneVars.
    /// </summary>
    private GameObject[] _currDotsZone;
    private GameObject _currDotHolder;
    private Vector3[] _currZoneDotRots;
    private LevelTypes.LevelKinds[] _currLevelTypes;
	
	private SpriteText _subCrumb;
	private SpriteText _subSubCrumb;
	
	private SpriteText _subCrumbHeader;
	private SpriteText _subSubCrumbHeader;
    
	/// <summary>
	/// Highest level index in the current zone the player can pick, set by setLevelStates;
	/// highlightLevel wraps around it.
	/// </summary>
	private int _adjustedLevelIndex;
    private int _zoneStartIndex;
	
	GameObject _levelDot;
	private int _zoneIndex;
    private int _levelIndex;
    
	/// <summary>
	/// Dot at _levelIndex in whichever zone setZoneVars last selected.
	/// </summary>
	public GameObject LevelDot
    {
        get{return _currDotsZone[_levelIndex];}
    }
	
	
	public int ZoneIndex
    {
        get{ return _zoneIndex;}
        // Setting this does not update the _curr* aliases; enterLevelMode calls setZoneVars for
        // that.
        set{ _zoneIndex = value; }
    }
    
	public int LevelIndex
    {
        get{ return _levelIndex;}
        set{ _levelIndex = value; }
    }
	
	void Start() {
        
        _mainMenu = MainMenuManager.Instance;
		
		// Each tagged object must exist in the scene, or GetComponent is called on null and Start
		// throws.
		_subCrumb = GameObject.FindWithTag("SubCrumb").GetComponent<SpriteText>();
		_subSubCrumb = GameObject.FindWithTag("SubSubCrumb").GetComponent<SpriteText>();
		
		_subCrumbHeader = GameObject.FindWithTag("SubCrumbHeader").GetComponent<SpriteText>();
		_subSubCrumbHeader = GameObject.FindWithTag("SubSubCrumbHeader").GetComponent<SpriteText>();
		
		_zoneIndex = 0;
		// Points the aliases at zone 0 so enterZoneMode can hide a holder and deselect a dot
		// before any level mode; enterLevelMode calls setZoneVars again before any dot angle is
		// read.
		setZoneVars();
        
		_levelIndex = 0;
		
		_zoneRotations = new Vector3[4];
		
		_zoneRotations[0] = new Vector3(342, 236, 8);
		_zoneRotations[1] = new Vector3(57, 161, 63);
		_zoneRotations[2] = new Vector3(49, 334, 40);
		_zoneRotations[3] = new Vector3(4, 271, 89);
		
		// Per-level Euler targets that turn a level dot toward the view, one table per zone.
		_zone1DotRots = new Vector3[ZONE_LEVELS];
		
		_zone1DotRots[0] = new Vector3(350, 228, 17);
		_zone1DotRots[1] = new Vector3(346, 227, 12);
		_zone1DotRots[2] = new Vector3(344, 248, 12);
		_zone1DotRots[3] = new Vector3(339, 258, -9);
		_zone1DotRots[4] = new Vector3(333, 247, -13);
		_zone1DotRots[5] = new Vector3(327, 227, -4);
		_zone1DotRots[6] = new Vector3(330, 198, 18);
		_zone1DotRots[7] = new Vector3(339, 210, 31);
		
		_zone2DotRots = new Vector3[ZONE_LEVELS];
		
		_zone2DotRots[0] = new Vector3(32, 197, 78);
		_zone2DotRots[1] = new Vector3(60, 120, 50);
		_zone2DotRots[2] = new Vector3(55, 116, 64);
		_zone2DotRots[3] = new Vector3(48, 148, 71);
		_zone2DotRots[4] = new Vector3(52, 222, 81);
		_zone2DotRots[5] = new Vector3(29, 211, 60);
		_zone2DotRots[6] = new Vector3(28, 191, 86);
		_zone2DotRots[7] = new Vector3(58, -210, -263);
		
		_zone3DotRots = new Vector3[ZONE_LEVELS];
		
		_zone3DotRots[0] = new Vector3(352, 349, 47);
		_zone3DotRots[1] = new Vector3(22, 2, 44);
		_zone3DotRots[2] = new Vector3(34, 10, 34);
		_zone3DotRots[3] = new Vector3(59, 340, 11);
		_zone3DotRots[4] = new Vector3(80, 249, 302);
		_zone3DotRots[5] = new Vector3(49, 317, 18);
		_zone3DotRots[6] = new Vector3(31, 319, 23);
		_zone3DotRots[7] = new Vector3(10, 323, 20);
		
		_zone4DotRots = new Vector3[ZONE_LEVELS];
		
		_zone4DotRots[0] = new Vector3(353, 294, 91);
		_zone4DotRots[1] = new Vector3(13, 296, 76);
		_zone4DotRots[2] = new Vector3(25, 268, 66);
		_zone4DotRots[3] = new Vector3(43, 250, 59);
		_zone4DotRots[4] = new Vector3(46, 257, 93);
		_zone4DotRots[5] = new Vector3(53, 227, 73);
		_zone4DotRots[6] = new Vector3(55, 242, 99);
		_zone4DotRots[7] = new Vector3(36, 273, 117);
	}
	
	/// <summary>
	/// Idle spin of 20 degrees per second about local x and y, only while nothing is selected and
	/// the menu is in its Zoom state.
	/// </summary>
	void Update () {
        switch( _mainMenu.MenuPlayState )
        {
            case MainMenuManager.MenuPlayStates.Unselected:
            
                    switch( _mainMenu.MenuState )
                    {
                        case MainMenuManager.MenuStates.Zoom:
                            transform.Rotate( Vector3.right*20f*Time.deltaTime );
                            transform.Rotate( Vector3.up*20f*Time.deltaTime );
                            break;

                        default:
                            break;
                    }
            
                break;
            
            default:
                break;
        }
	}
	
	/// <summary>
	/// Enters zone browsing: starts the rotation to the current zone, hides the level dots and
	/// resets the level cursor.
	/// </summary>
	public void enterZoneMode ()
	{	
		FTCore.Instance.ShowSelectionInfo (true);
		
		highlightZone(_zoneIndex);
		
		int unlockedZone = StatsManager.Instance.Zone;
		// StatsManager.Zone is compared as the highest unlocked zone index, so the zone material
		// shows at once only for an unlocked zone.
		if ( unlockedZone >= _zoneIndex )		
			renderer.sharedMaterial = zoneMaterials[_zoneIndex];

        _currDotHolder.SetActiveRecursively( false );
        
		// Must run before _levelIndex is reset, so the dot that was highlighted gets its normal
		// material and scale 1 back.
		deSelectCurrLevel();
		_levelIndex = 0;
	}
	
	/// <summary>
	/// Passes the index unwrapped; rotateToZone turns 4 into 0 and -1 into 3.
	/// </summary>
	public void nextZone() {
        highlightZone( _zoneIndex+1 );
	}
	
	public void prevZone() {
        highlightZone( _zoneIndex-1 );
	}
	
	public void highlightZone( int targetZone ) {
		// Stops and hides any padlock left over from a locked zone before the globe turns.
		iTween.Stop(lockedZonePadlock);
		lockedZonePadlock.active = false;
		
		Hashtable zoneParams = new Hashtable();
		
		if ( targetZone == 2 && _zoneIndex == 1 ) {
			// if going zone 1 to zone 2, first rotate to 150 to avoid flipping the whole way round
			Vector3 newRot = new Vector3( gameObject.transform.rotation.eulerAngles.x, 150, gameObject.transform.rotation.eulerAngles.z );
			
			// These values reach rotateToZone through oncompleteparams once the waypoint tween
			// finishes.
			zoneParams.Add("zInd", targetZone);
			zoneParams.Add("time", zoneRotateTime);
		    
			Hashtable waypointParams = new Hashtable();
			waypointParams.Add("rotation",newRot);
			waypointParams.Add("easetype", iTween.EaseType.linear);
			// The waypoint leg lasts 0.005 s and the final leg the full zoneRotateTime, so this
			// path takes slightly longer than a plain rotation.
			waypointParams.Add("time", 0.005f);
			waypointParams.Add("oncompletetarget", this.gameObject);
			waypointParams.Add("oncompleteparams", zoneParams);
			waypointParams.Add("oncomplete","rotateToZone");
			
			iTween.RotateTo( gameObject, waypointParams );
		} else if ( targetZone == 1 && _zoneIndex == 2 ) {
			// if going zone 2 to zone 1, first rotate to avoid flipping the whole way round
			Vector3 newRot = new Vector3(57, 153, 63);
			
			zoneParams.Add("zInd", targetZone);
			// Here the split is reversed: with the default 0.2 the waypoint takes 0.175 s and the
			// final leg 0.025 s, totalling zoneRotateTime.
			zoneParams.Add("time", 0.025f);
		    
			Hashtable waypointParams = new Hashtable();
			waypointParams.Add("rotation",newRot);
			waypointParams.Add("easetype", iTween.EaseType.linear);
			waypointParams.Add("time", zoneRotateTime-0.025f);
			waypointParams.Add("oncompletetarget", this.gameObject);
			waypointParams.Add("oncompleteparams", zoneParams);
			waypointParams.Add("oncomplete","rotateToZone");
			
			iTween.RotateTo( gameObject, waypointParams );
		} else {
			// _zoneIndex changes only inside rotateToZone, so on the two waypoint paths it keeps
			// the old zone until the first tween completes.
			zoneParams.Add("zInd", targetZone);
			zoneParams.Add("time", zoneRotateTime);
			
			rotateToZone(zoneParams);
		}
        
		// Crumbs and stats are cleared at once; showZoneInfo fills the zone crumb again when the
		// rotation ends.
		addSubCrumb( string.Empty );
		addSubSubCrumb( string.Empty );
		
        hideLevelStats();
		hideZoneUnlockStats();
	}
	
	/// <summary>
	/// Runs directly or as an iTween callback. "zInd" must be a boxed int and "time" a boxed float,
	/// because the unboxing casts need exact types. Out-of-range indices wrap: -1 becomes 3 and 4
	/// becomes 0.
	/// </summary>
	void rotateToZone( Hashtable paramsObj ) {
		
		_zoneIndex = (int)paramsObj["zInd"];
		
		if ( _zoneIndex < 0 ) 
			_zoneIndex = _zoneRotations.Length-1;
			
		if ( _zoneIndex > _zoneRotations.Length-1 ) 
			_zoneIndex = 0;
		
		Hashtable infoParams = new Hashtable();
		// Tells showZoneInfo to apply the zone material when the tween ends.
		infoParams.Add("showZoneMaterial",true);
		Hashtable param = new Hashtable();
		
		param.Add("rotation",_zoneRotations[_zoneIndex]);
		param.Add("easetype", easeTypeZoneRotate);
		param.Add("time", (float)paramsObj["time"]);
		param.Add("oncompletetarget", this.gameObject);
		param.Add("oncompleteparams", infoParams);
		param.Add("oncomplete","showZoneInfo");
		
		iTween.RotateTo( gameObject, param );
		
		
	}
	
	/// <summary>
	/// Called when the zone rotation ends. An unlocked zone gets its material and name crumb; a
	/// locked one gets the default material, a popping padlock, the lock sound and the LOCKED
	/// crumb.
	/// </summary>
	public void showZoneInfo( Hashtable paramsObj )
    {
        bool showZoneMaterial = (bool)paramsObj["showZoneMaterial"];
        
		int unlockedZone = StatsManager.Instance.Zone;
		if ( unlockedZone >= ZoneIndex )
        {
			if ( showZoneMaterial )
				renderer.sharedMaterial = zoneMaterials[_zoneIndex];
			
			switch( _zoneIndex )
            {
				case 0:
                    addSubCrumb( Locale.Text( Locale.L.ZONE_1 ) );
					break;
				
				case 1:
                    addSubCrumb( Locale.Text( Locale.L.ZONE_2 ) );
					break;
					
				case 2:
                    addSubCrumb( Locale.Text( Locale.L.ZONE_3 ) );
					break;
					
				case 3:
                    addSubCrumb( Locale.Text( Locale.L.ZONE_4 ) );
					break;
					
				default:
					break;
			}
		} else {
			renderer.sharedMaterial = defaultMaterial;
			
			// The padlock starts at zero scale so the spring ScaleTo grows it to full size over
			// 0.2 s.
			lockedZonePadlock.transform.localScale = Vector3.zero;
			lockedZonePadlock.active = true;
			
			Hashtable param = new Hashtable();
			param.Add("time", 0.2f);
			param.Add("scale", new Vector3(1,1,1));
			param.Add("easetype", iTween.EaseType.spring);
			
			iTween.ScaleTo(lockedZonePadlock, param);
	
			AudioEffectSource.PlayOneShot(lockedZoneAudio);
            
			addSubCrumb( Locale.Text(Locale.L.LOCKED) );
		}
	}
	
    /// <summary>
    /// Works out how far the player has reached in the current zone and gives every later dot the
    /// locked material. Example: Level 11 in zone 1 gives a start of 8 and an index of 11-8-1 = 2,
    /// so dots 3 to 7 get material 2. Level 30 in zone 0 gives 29, clamped to 7.
    /// </summary>
    public void setLevelStates()
    {
		_zoneStartIndex = (ZoneIndex*ZONE_LEVELS);
        _adjustedLevelIndex = (StatsManager.Instance.Level-_zoneStartIndex-1);
        if ( _adjustedLevelIndex > ZONE_LEVELS-1 )
        {
            _adjustedLevelIndex = ZONE_LEVELS-1;
        }
        
        for ( int i = 0; i < ZONE_LEVELS; i++ )
        {
            // Dots up to the reached index are skipped and keep whatever material they already
            // have.
            if( i <= _adjustedLevelIndex )
            {
                continue;
            }
			
            switch( _currLevelTypes[i] )
            {
				case LevelTypes.LevelKinds.Normal:
				{
					_currDotsZone[i].renderer.sharedMaterial = dotMaterialsNormal[2];
					break;
				}
				case LevelTypes.LevelKinds.Speed:
				{
					_currDotsZone[i].renderer.sharedMaterial = dotMaterialsSpeed[2];
					break;
				}
				case LevelTypes.LevelKinds.Disaster:
				{
					_currDotsZone[i].renderer.sharedMaterial = dotMaterialsDisaster[2];
					break;
				}
                default:
                    break;
                
            }
        }
    }
    
    /// <summary>
    /// The order matters: setZoneVars supplies the arrays that setLevelStates and highlightLevel
    /// index. _levelIndex is 0 when coming from enterZoneMode.
    /// </summary>
    public void enterLevelMode( bool showParticles ) {
        setZoneVars();
        setLevelStates();
        
        _currDotHolder.SetActiveRecursively( true );
		renderer.sharedMaterial = zoneSelectedMaterials[_zoneIndex];
        
        highlightLevel( _levelIndex, showParticles );
			
		// Unlock requirements are skipped when StatsManager.Zone is 3, the last zone index in
		// _zoneRotations.
		if ( StatsManager.Instance.Zone != 3 ) {
			showZoneUnlockStats();
		}
    }
	
	/// <summary>
	/// A zone index outside 0 to 3 leaves the previous aliases in place.
	/// </summary>
	private void setZoneVars()
    {
        switch ( _zoneIndex )
        {
            case 0:
                _currDotsZone = dotsZone1;
                _currDotHolder = dotHolderZone1;
                _currZoneDotRots = _zone1DotRots;
                _currLevelTypes = LevelTypes.Zone1;
                break;
            
            case 1:
                _currDotsZone = dotsZone2;
                _currDotHolder = dotHolderZone2;
                _currZoneDotRots = _zone2DotRots;
                _currLevelTypes = LevelTypes.Zone2;
                break;

            case 2:
                _currDotsZone = dotsZone3;
                _currDotHolder = dotHolderZone3;
                _currZoneDotRots = _zone3DotRots;
                _currLevelTypes = LevelTypes.Zone3;
                break;

            case 3: 
                _currDotsZone = dotsZone4;
                _currDotHolder = dotHolderZone4;
                _currZoneDotRots = _zone4DotRots;
                _currLevelTypes = LevelTypes.Zone4;
                break;
        }
    }
	
	/// <summary>
	/// The thresholds are eight apart, the same stride as ZONE_LEVELS. This method only switches
	/// patches on and never back off.
	/// </summary>
	public void checkDisasterPatches() {
		
		int level = StatsManager.Instance.Level;
		
		if ( level >= 6 )
        {
			DisasterPatches[0].SetActiveRecursively(true);
        }
		if ( level >= 14 )
        {
			DisasterPatches[1].SetActiveRecursively(true);
        }
		if ( level >= 22 )
        {
			DisasterPatches[2].SetActiveRecursively(true);
        }
		if ( level >= 30 )
        {
			DisasterPatches[3].SetActiveRecursively(true);
        }
	}
	
	public void nextLevel() {

		// Wrapping past either end is done by highlightLevel.
		highlightLevel( _levelIndex+1, false );
	}
	
	public void prevLevel() {
		
		highlightLevel( _levelIndex-1, false );
	}
	
	/// <summary>
	/// Restores the current dot's material 0 and tweens it back to scale 1, using the current
	/// _levelIndex and aliases.
	/// </summary>
	public void deSelectCurrLevel() {
		switch( _currLevelTypes[_levelIndex] )
        {
            case LevelTypes.LevelKinds.Normal:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsNormal[0];
                break;
            }
            case LevelTypes.LevelKinds.Speed:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsSpeed[0];
                break;
            }
            case LevelTypes.LevelKinds.Disaster:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsDisaster[0];
                break;
            }
            default:
                break;
        }
		
		Hashtable param = new Hashtable();
		param.Add("scale", new Vector3(1, 1, 1));
		param.Add("easetype", easeTypeZoneRotate);
		param.Add("time", zoneRotateTime/2f);
		
		iTween.ScaleTo( _currDotsZone[_levelIndex], param );
	}
	
	/// <summary>
	/// Deselects the old dot, then wraps the new index within 0.._adjustedLevelIndex. With a
	/// reached index of 2, index 3 becomes 0 and -1 becomes 2.
	/// </summary>
	public void highlightLevel( int levelIndex, bool showParticles ) {

		deSelectCurrLevel();
		
		_levelIndex = levelIndex;
		
		if ( _levelIndex < 0 ) 
			_levelIndex = _adjustedLevelIndex;
		else if ( _levelIndex > _adjustedLevelIndex )
			_levelIndex = 0;
		
		// Without particles the dot is highlighted at once; with particles that waits for
		// showLevelParticleFx when the rotation ends.
		if ( showParticles == false ) {
			highlightLevelDot();
		}
		
		Vector3 newRot = _currZoneDotRots[_levelIndex];
		
		Hashtable param = new Hashtable();
		param.Add("rotation",newRot);
		param.Add("easetype", easeTypeZoneRotate);
		param.Add("time", zoneRotateTime);
		
		if ( showParticles == true ) {
			
			// Level 0 with particles also plays the zone effect straight away.
			if ( _levelIndex == 0 ) {
				showZoneParticleFx();
			}
			
			param.Add("oncompletetarget", this.gameObject);
			param.Add("oncomplete","showLevelParticleFx");
		}
		
		iTween.RotateTo( gameObject, param );
		
		// The crumb shows the level number starting from 1.
		addSubSubCrumb( (_levelIndex+1).ToString() );
		
		showLevelStats();
	}
	
	/// <summary>
	/// Gives the current dot material 1 and scales it to 1.5 in x and y over half zoneRotateTime.
	/// </summary>
	private void highlightLevelDot() {
		switch( _currLevelTypes[_levelIndex] )
        {
            case LevelTypes.LevelKinds.Normal:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsNormal[1];
                break;
            }
            case LevelTypes.LevelKinds.Speed:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsSpeed[1];
                break;
            }
            case LevelTypes.LevelKinds.Disaster:
            {
				_currDotsZone[_levelIndex].renderer.sharedMaterial = dotMaterialsDisaster[1];
                break;
            }
            default:
                break;
        }
		
		Hashtable param = new Hashtable();
		param.Add("scale", new Vector3(1.5f, 1.5f, 1));
		param.Add("easetype", easeTypeZoneRotate);
		param.Add("time", zoneRotateTime/2f);
		
		iTween.ScaleTo( _currDotsZone[_levelIndex], param );
	}
	
	/// <summary>
	/// iTween completion callback: spawns the level effect at the dot and parents it to the dot's
	/// parent so it moves with the dots, then highlights the dot and plays the sound.
	/// </summary>
	public void showLevelParticleFx(){
		
		GameObject levelFx = (GameObject)Object.Instantiate(levelUnlockedEffect, 						_currDotsZone[_levelIndex].transform.position, 						_currDotsZone[_levelIndex].transform.rotation);
		
		levelFx.transform.parent = _currDotsZone[_levelIndex].transform.parent;
		
		highlightLevelDot();
		AudioEffectSource.PlayOneShot(levelUnlockedAudio);
	}
	
	public void showZoneParticleFx(){
        
		// The effect spawns 250 units toward negative z from the globe, unparented and with no
		// rotation.
		Vector3 fxPos = transform.position;
		
		fxPos.z -= 250f;
		
		Object.Instantiate(zoneUnlockedEffect, fxPos, Quaternion.identity);
		
		AudioEffectSource.PlayOneShot(zoneUnlockedAudio);
	}
	
    /// <summary>
    /// Records the zone for play, then hides the dots and both stat panels.
    /// </summary>
    public void selectLevel()
    {
        StatsManager.Instance.ZoneBeingPlayed = _zoneIndex;
        
        _currDotHolder.SetActiveRecursively( false );
		
		hideLevelStats();
		hideZoneUnlockStats();
    }
	
	/// <summary>
	/// An empty message clears both the header and the crumb; otherwise the header becomes the
	/// localized zone label. Text is assigned only when it differs.
	/// </summary>
	private void addSubCrumb(string crumbMsg) {
		
		if ( crumbMsg != string.Empty ) {
			if ( _subCrumbHeader.Text != Locale.Text(Locale.L.MENU_ZONE) )
				_subCrumbHeader.Text = Locale.Text(Locale.L.MENU_ZONE);
		} else if ( _subCrumbHeader.Text != string.Empty ) {
			_subCrumbHeader.Text = string.Empty;
		}
		
		if ( _subCrumb.Text != crumbMsg )
			_subCrumb.Text = crumbMsg;
	}
	
	/// <summary>
	/// Same pattern as addSubCrumb, for the level crumb and its level header.
	/// </summary>
	private void addSubSubCrumb(string crumbMsg) {
		if ( crumbMsg != string.Empty ) {
			if ( _subSubCrumbHeader.Text != Locale.Text(Locale.L.MENU_LEVEL) )
				_subSubCrumbHeader.Text = Locale.Text(Locale.L.MENU_LEVEL);
		} else if ( _subSubCrumbHeader.Text != string.Empty ) {
			_subSubCrumbHeader.Text = string.Empty;
		}
		
		if ( _subSubCrumb.Text != crumbMsg )
			_subSubCrumb.Text = crumbMsg;
	}
	
	
	private void showLevelStats() {
		
		// Zone 1 limits serve as the default for zone 0 and any index outside 1 to 3.
		int[] levelLimitHoops = LevelCollectibles.Zone1Hoops;
		int[] levelLimitStars = LevelCollectibles.Zone1Stars;
		switch(_zoneIndex)
        {
			case 1:
				levelLimitHoops = LevelCollectibles.Zone2Hoops;
				levelLimitStars = LevelCollectibles.Zone2Stars;
				break;
			case 2:
				levelLimitHoops = LevelCollectibles.Zone3Hoops;
				levelLimitStars = LevelCollectibles.Zone3Stars;
				break;
			case 3:
				levelLimitHoops = LevelCollectibles.Zone4Hoops;
				levelLimitStars = LevelCollectibles.Zone4Stars;
				break;
				
		}
        
		// Global saved-level index, e.g. zone 2, level 3 gives 3 + 16 = 19.
		int levelIndex = _levelIndex + (_zoneIndex*ZONE_LEVELS);
		SaveLevel levelStats = StatsManager.Instance.GetSavedLevel(levelIndex);
		
		// Disaster levels show no stats panel.
		if ( levelStats.Type == LevelTypes.LevelKinds.Disaster ) {
			CollectiblesLevel.SetActiveRecursively(false);
			return;
		}
		
		int medalIndex = (int)levelStats.Medal;
		
		LevelMedal.renderer.sharedMaterial = MedalMaterials[medalIndex];
		
		if ( levelStats.Type == LevelTypes.LevelKinds.Speed ) {
            // A time of 0 is treated as not yet played, and the panel stays hidden.
            if( levelStats.LevelTime == 0 )
            {
                CollectiblesLevel.SetActiveRecursively(false);
                return;
            }
			CollectiblesLevel.SetActiveRecursively(true);
			
			LevelHoopsObject.SetActiveRecursively(false);
			LevelStarsObject.active = false;
			LevelScore.Text = levelStats.LevelTime+"s";
			
			// Speed levels show only the time, so the hoop and star texts are blanked.
			LevelHoopsTotal.Text = LevelStarsGot.Text = LevelStarsTotal.Text = LevelHoopsGot.Text = string.Empty;
            
		}else {
            // A score of 0 is treated as not yet played, and the panel stays hidden.
            if ( levelStats.Score == 0 )
            {
                CollectiblesLevel.SetActiveRecursively(false);
                return;
            }
            
			CollectiblesLevel.SetActiveRecursively(true);
			
			LevelScore.Text = levelStats.Score.ToString();
			
			LevelHoopsGot.Text = levelStats.Hoops.ToString();
			
			// Places the "/total" text right after the collected count by adding that label's
			// rendered width to its x. For example, a label at x = 10 that is 3 wide puts the
			// total at 13.
			Vector3 hoopsTotalPos = LevelHoopsTotal.gameObject.transform.position;
			hoopsTotalPos.x = LevelHoopsGot.gameObject.transform.position.x + (LevelHoopsGot.gameObject.renderer.bounds.max.x - LevelHoopsGot.gameObject.renderer.bounds.min.x);
		
			LevelHoopsTotal.gameObject.transform.position = hoopsTotalPos;
		
			LevelHoopsTotal.Text = "/"+levelLimitHoops[_levelIndex].ToString();
		
			
			LevelStarsGot.Text = levelStats.Stars.ToString();
		
			Vector3 starsTotalPos = LevelStarsTotal.gameObject.transform.position;
			starsTotalPos.x = LevelStarsGot.gameObject.transform.position.x + (LevelStarsGot.gameObject.renderer.bounds.max.x - LevelStarsGot.gameObject.renderer.bounds.min.x);
		
			LevelStarsTotal.gameObject.transform.position = starsTotalPos;
		
			LevelStarsTotal.Text = "/"+levelLimitStars[_levelIndex].ToString();
		}
		
	}
	
	private void showZoneUnlockStats() {
		
		// Counts of hoops and stars still needed to progress from this zone.
		int hoopsCount = StatsManager.Instance.ZoneHoopsToProgress( _zoneIndex );
		int starsCount = StatsManager.Instance.ZoneStarsToProgress( _zoneIndex );
		
		// When both are zero the panel is left untouched, so it stays hidden if
		// hideZoneUnlockStats ran earlier.
		if ( hoopsCount == 0 && starsCount == 0 ) {
			return;
		}
		
		CollectiblesZone.SetActiveRecursively(true);
		
		ZoneHoopsNeeded.Text = hoopsCount.ToString();
		ZoneStarsNeeded.Text = starsCount.ToString();
		
	}
	
	private void hideZoneUnlockStats() {
		
		// Deactivates the panel only if it is currently active.
		if ( CollectiblesZone.active == true ) {
			CollectiblesZone.SetActiveRecursively(false);
		}
	}
	
	private void hideLevelStats() {
		
		if ( CollectiblesLevel.active == true ) {
			CollectiblesLevel.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Resets the globe to its default material and hides the selection info when leaving the
	/// globe.
	/// </summary>
	public void zoomedOut() {
		renderer.sharedMaterial = defaultMaterial;
		FTCore.Instance.ShowSelectionInfo (false);
	}
}
