/*
 * Drives the in-game heads-up display: a health bar or countdown bar, the score, star and hoop
 * counters, medals, combo and multiplier pop-ups, and low-health or low-time alerts with a looping
 * warning sound. Each LateUpdate reads the player and GameManager, eases the displayed values
 * towards their targets, places the bar's gain or lose effect, and updates alerts and the player's
 * eye state. Other code pushes events in through PointsGiven, StarsCollected, HoopsCollected,
 * ShowMedal, ShowComboMessage and the hurt-message calls. Most animations are iTween tweens whose
 * completion callbacks are named by string and move small state enums through Normal, Easing,
 * Large and back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HudManager : MonoBehaviour
{
    /// <summary>
    /// Each enum drives one pop animation: Easing while growing, Large once grown, Normal once back
    /// at rest, and AllGot for the one-off "collected everything" effect, which blocks further
    /// small bounces until ResetHud.
    /// </summary>
    public enum ScoreState { Normal, Large, Easing, Max };
    public enum StarState { Normal, Large, Easing, AllGot, Max };
    public enum HoopState { Normal, Large, Easing, AllGot, Max };
    public enum AlertState { None, Low, Critical, Hurt, Max };
	
	/// <summary>
	/// Smoothing time in seconds handed to Mathf.SmoothDamp, so the displayed bar trails the health
	/// value by roughly this long.
	/// </summary>
	private float _smoothBarTime = 0.3f;
	/// <summary>
	/// Fixed bar width in world units, used only to place the speed medals; the bar effects use
	/// bar.width instead.
	/// </summary>
	private const int BAR_WIDTH = 1050;
	public UIProgressBar bar;
	public GameObject barEffects;
	public SpriteText numeric;
	public GameObject numericObject;
	public GameObject barGainEffect;
	public GameObject barLoseEffect;
	/// <summary>
	/// Runtime copies of the gain and lose prefabs, made in Start. In Speed levels only the lose
	/// copy exists, so the gain copy stays null.
	/// </summary>
	private GameObject _barGainGO;
	private GameObject _barLoseGO;
	public SpriteText comboMessage;
	public SpriteText alertMessage;
	public SpriteText multiplierMessage;
	public GameObject multiplierObject;
	private float _warningOffTime;
    /// <summary>
    /// Velocity that Mathf.SmoothDamp keeps between frames; it must persist across calls for the
    /// damping to work.
    /// </summary>
    private float _smoothBarVelocity;
    /// <summary>
    /// Bar values are fractions from 0 to 1: _targBarValue is the real value, _barValue the eased
    /// value that is shown.
    /// </summary>
    private float _barValue = 0;
    private float _targBarValue = 0;
    private float _scoreValue = 0;
    private float _targScoreValue = 0;
    private float _starsValue = 0;
    private int _hoopsValue = 0;
    private float _targStarsValue = 0;
    private float _smoothScoreTime = 0.25f;
    /// <summary>
    /// HealthChanged counts calls in a row where the bar is within 0.006 of its target, and hides
    /// the lose effect once this count reaches _barSettleAmnt.
    /// </summary>
    private int _barSettleAmnt = 10;
    private int _barSettleCount = 0;
    private float _timeInMsg = 0.4f;
    private float _timeAlertFlash = 0.2f;
	public Color lowColor;
	public Color criticalColor;
	private bool _comboShowing = false;
	private bool _alertShowing = false;
	private bool _multiplierShowing = false;
	
	public iTween.EaseType easeTypeAlertFade = iTween.EaseType.easeInOutQuad;
	iTween.EaseType _easeTypeBoardIn = iTween.EaseType.spring;
	public iTween.EaseType easeTypeBoardOut = iTween.EaseType.linear;
	
	float _timeDisplay = 1f;
	float _timeHoopDisplay = 0.2f;
	float _timeBigStarDisplay = 0.2f;
	float _timeMedalDisplay = 0.2f;
	float _timeOut = 0.2f;
	
    /// <summary>
    /// True when the target bar fraction is below 0.15, the same bound that puts
    /// alertMessageRoutine into Critical. For example, 14 health out of 100 gives 0.14.
    /// </summary>
    public bool HealthCritical { get 
    	{ 
    		bool critical = false; 
    		if(_targBarValue < 0.15)
    		critical = true;
    		
    		return critical;
    	} 
    }

    public GameObject hudComboMsg;
    public GameObject hudAlertMsg;
    public GameObject hudScore;
    public GameObject medalObject;
    public Material[] numberMats;
    public Material[] medalMaterials;
    public Color[] medalColors;
    public GameObject[] speedMedals;
    public GameObject numberObject;
    public SpriteText numericStars;
    public GameObject numericStarsObject;
    public SpriteText numericHoops;
    public GameObject starsObject;
    public GameObject hoopObject;
    public Color hoopColor;
    public Color starColor;
	/// <summary>
	/// Index into numberMats for the countdown digit; setCountDown changes it.
	/// </summary>
	private int _countMatInd = 5;
	
    /// <summary>
    /// Set in Awake, so Instance stays null until this component has awoken.
    /// </summary>
    private static HudManager _instance;

    private string _lowMsg;
    private string _criticalMsg;
	private bool _playerDead = false;

    public AudioClip AudioHealthLow;
    public AudioClip multiplierAudio;
    public AudioClip starsGotAudio;
    public AudioClip hoopsGotAudio;
    public AudioClip medalGotAudio;
    
    /// <summary>
    /// Looping warning sound and its channel. The source is cleared in AudioStop so
    /// alertMessageRoutine can start a new loop later.
    /// </summary>
    AudioSource _audioAlertSource;
    int _audioAlertId = 0;
    
    /// <summary>
    /// Rest transforms taken in Awake. The prize and medal tweens move back to these, and ResetHud
    /// snaps to them.
    /// </summary>
    Vector3 _origMedalPos;
    Vector3 _origStarPos;
    Vector3 _origHoopPos;
    Vector3 _origMedalScale;
    Vector3 _origStarScale;
    Vector3 _origHoopScale;
    /// <summary>
    /// True while a star or hoop "all collected" prize is on screen, so the other prize can send
    /// its own copy home first.
    /// </summary>
    bool _allCollectedPrizeUp = false;
    
    /// <summary>
    /// Set by HideHurtMessageWithDelay; LateUpdate calls HideHurtMessage once FTCore time passes
    /// _hurtMsgHideTime.
    /// </summary>
    bool _hurtMsgHideDelay = false;
    float _hurtMsgHideTime = 0;
    
    private bool _audioMuted = false;
    private bool _screenShotMode;
    
    private AlertState _alertState = AlertState.None;
    /// <summary>
    /// The alert state last shown by ShowAlertMessage. If the state hasn't changed, the message is
    /// not restarted.
    /// </summary>
    private AlertState _lastAlertState = AlertState.None;
    private ScoreState _scoreState = ScoreState.Normal;
    private StarState _starState = StarState.Normal;
    private HoopState _hoopState = HoopState.Normal;

    /// <summary>
    /// Values last written to text. The -1 start forces the first write, and later frames skip text
    /// updates while the rounded value stays the same.
    /// </summary>
    int _lastScoreVal = -1;
    int _lastStarsVal = -1;
    string _lastTimeStr = "";
    /// <summary>
    /// Timer value last shown in Speed levels. Zero means unset and is reseeded on the next frame.
    /// </summary>
    private float lastSpeedVal;
    
    public static HudManager Instance	//static singleton property
    {
        get { return _instance; }
    }

    /// <summary>
    /// Records the original transforms before anything tweens them. Awake runs before Start and
    /// before other objects' Start, so Instance is ready when they call in.
    /// </summary>
    void Awake()
    {
        _instance = this;
        if (medalObject)
        {
            _origMedalPos = medalObject.transform.position;
            _origMedalScale = medalObject.transform.localScale;
        }

        if (starsObject)
        {
            _origStarPos = starsObject.transform.position;
            _origStarScale = starsObject.transform.localScale;
        }

        if (hoopObject)
        {
            _origHoopPos = hoopObject.transform.position;
            _origHoopScale = hoopObject.transform.localScale;
        }
    }
    
    void Start()
    {
    	// Normal levels use both bar effects. Speed levels use only the lose effect, which rides
    	// the end of the countdown bar.
    	if(GameManager.Instance.levelType == GameManager.LevelType.Normal)
    	{
	    	_barGainGO = (GameObject) Instantiate(barGainEffect);
			_barGainGO.transform.parent = barEffects.transform;
			
			_barLoseGO = (GameObject) Instantiate(barLoseEffect);
			_barLoseGO.transform.parent = barEffects.transform;
			
			// Effects start hidden. HealthChanged or the Speed branch of LateUpdate turns them on.
			_barGainGO.active = _barLoseGO.active = false;
	    }
	    else if(GameManager.Instance.levelType == GameManager.LevelType.Speed)
    	{
			_barLoseGO = (GameObject) Instantiate(barLoseEffect);
			_barLoseGO.transform.parent = barEffects.transform;
			
			_barLoseGO.active = false;
	    }
	    
        if (GameManager.Instance.levelType == GameManager.LevelType.Normal)
        {
            // The alert text differs by level type: health wording in Normal levels, time wording
            // otherwise.
            _lowMsg = Locale.Text(Locale.L.HEALTH_LOW);
            _criticalMsg = Locale.Text(Locale.L.HEALTH_CRITICAL);
        }
        else
        {
            _lowMsg = Locale.Text(Locale.L.TIME_LOW);
            _criticalMsg = Locale.Text(Locale.L.TIME_CRITICAL);
        }

        // An optional per-level shift for the countdown digit; a zero vector leaves it where it
        // is.
        Vector3 countOff = GameManager.Instance.LevelSettings.countDownOffset;
        if (countOff != Vector3.zero)
        {
            numberObject.transform.position += countOff;
        }
    }
	
	/// <summary>
	/// Stores the countdown index and swaps the digit's shared material to numberMats at that
	/// index.
	/// </summary>
	public void setCountDown(int cInd)
	{
		_countMatInd = cInd;
		numberObject.renderer.sharedMaterial = numberMats[_countMatInd];
	}
	
	public int getCountDown()
	{
		return _countMatInd;
	}
	
	/// <summary>
	/// Only acts when both effect copies exist, which is true only in Normal levels.
	/// </summary>
	public void hideEffects()
	{
		if(_barGainGO != null && _barLoseGO != null)
		{
			_barGainGO.active = _barLoseGO.active = false;
		}
	}
	
	/// <summary>
	/// Runs after all Update calls, so it reads this frame's final player health and game time.
	/// </summary>
	public void LateUpdate()
	{
		// Death handling runs once: _playerDead stops it repeating. It stops the alert loop, fades
		// the alert and turns off the whole HUD hierarchy.
		if(GameManager.Instance.Player.State == ActorPlayer.States.Death && !_playerDead)
		{
        	_playerDead = true;
			if(_audioAlertSource != null && _audioAlertSource.isPlaying)
			{
				AudioStop(_audioAlertId);
			}
			HideAlertMessage();
        	
        	this.gameObject.SetActiveRecursively(false);
        	
			if(_barLoseGO != null)
				_barLoseGO.active = false;
			if(_barGainGO != null)
				_barGainGO.active = false;
			
			return;
		}
        switch (GameManager.Instance.levelType)
        {
            case GameManager.LevelType.Normal:
                // Pulls the current health each frame, so the bar follows health even when nothing
                // calls HealthChanged directly.
                HealthChanged(GameManager.Instance.Player.Health);
        		_barValue = Mathf.SmoothDamp (_barValue, _targBarValue, ref _smoothBarVelocity, _smoothBarTime);
        		
                // SmoothStep with a fixed t of 0.25 moves 3t²−2t³ = 0.15625 of the remaining gap
                // each frame. For example, a score of 0 aiming at 100 shows 15.6 after one frame
                // and 28.8 after two.
                _scoreValue = Mathf.SmoothStep(_scoreValue, _targScoreValue, _smoothScoreTime);
                _starsValue = Mathf.SmoothStep(_starsValue, _targStarsValue, _smoothScoreTime);
                // Ceil lets the shown score land exactly on the target; 99.2 shows as 100. Once
                // the number stops changing, a score that bounced up is scaled back down.
                int capVal = (int)(Mathf.Ceil(_scoreValue));
                if (capVal != _lastScoreVal)
                {
                    numeric.Text = capVal.ToString();
                    _lastScoreVal = capVal;
                }
                else
                {
                	if(_scoreState == ScoreState.Large)
                    {
                    	BounceScoreDown();
                    }
                }

                // Stars use Round instead of Ceil. After a bounce up, the counter scales back down
                // only once the rounded count stops changing.
                int capStars = (int)(Mathf.Round(_starsValue));
                if (capStars != _lastStarsVal)
                {
                    numericStars.Text = capStars.ToString();
                    _lastStarsVal = capStars;
                }
                else
                {
                	if(_starState == StarState.Large)
                    {
                    	BounceStarDown();
                    }
                }

                AffectPlayerHealth();
                break;

            case GameManager.LevelType.Speed:
            
				if(_playerDead)
				{
					
					return;
				}
                // Show the bar always
                if (!_barLoseGO.active)
                {
                    _barLoseGO.active = true;
                }

                // The fraction of time left, clamped at 0. For example, with a 60 limit and 45 of
                // game time it is 15/60 = 0.25.
                bar.Value = Mathf.Max( GameManager.Instance.speedTimeLimit - GameManager.Instance.GameTime,0) / GameManager.Instance.speedTimeLimit;
                _targBarValue = bar.Value;

				
				float width = bar.width;
				// Places the lose effect at the bar's moving edge: from the left end (centre minus
				// half the width), plus fraction times width, plus an 18-unit nudge.
				float xPos = bar.transform.position.x - width/2f + _targBarValue*width + 18;
				Vector3 barPos = new Vector3(xPos, bar.transform.position.y+6, bar.transform.position.z - 1);
				_barLoseGO.transform.position = barPos;

                float timerVal = (GameManager.Instance.speedTimeLimit - GameManager.Instance.GameTime);
                // On the first frame, seeding 0.04 above the timer makes the −0.02 test below pass
                // at once, so the timer text appears right away.
                if (lastSpeedVal == 0)
                    lastSpeedVal = timerVal + .04f;

                // The text updates only after the timer falls at least 0.02 since the last shown
                // value. It uses two decimals with '.' replaced by ':', so 12.34 shows as "12:34".
                if (timerVal - lastSpeedVal <= -.02f)
                {
                    string timeStr = timerVal.ToString("f2");
                    timeStr = timeStr.Replace(".", ":");

                    if (timeStr != _lastTimeStr)
                    {
                        numeric.Text = timeStr;
                        _lastTimeStr = timeStr;
                    }

                    lastSpeedVal = timerVal;
                }

                AffectPlayerSpeed();
                
                
                break;

            case GameManager.LevelType.Disaster:
                break;

            default:
                break;
        }
        
        // After death, skips the alert-sound tuning and the hurt-message timer.
        if(_playerDead)
        {
        	
        	return;
        }
        
    	// The lower the bar is below 0.3, the higher the warning's pitch and volume. At 0.1,
    	// movedBy is (0.3−0.1)×0.3 = 0.06, so pitch is 0.6+0.66 = 1.26 and volume is
    	// (0.1+0.3)×SfxLevel. At 0.3 they are 0.6 and 0.1.
    	if(_audioAlertSource != null && _audioAlertSource.isPlaying && !_audioMuted)
    	{
    		float movedBy = 0.3f - _targBarValue;
    		movedBy *= 0.3f;
    		float newPitch = movedBy*11;
			
			_audioAlertSource.pitch = 0.6f + newPitch;
			
			float newVol = movedBy*5;
    		
			_audioAlertSource.volume = (0.1f + newVol)*StatsManager.Instance.SfxLevel;
                          

    	}
    	
    	// Delayed hide started by HideHurtMessageWithDelay.
    	if(_hurtMsgHideDelay && FTCore.Instance.Time > _hurtMsgHideTime )
    	{
    		HideHurtMessage();
    		_hurtMsgHideDelay = false;
    	}
    }

    /// <summary>
    /// Puts the HUD back to its level-start state. Disaster levels return at once and keep their
    /// state.
    /// </summary>
    public void ResetHud()
    {
        if (GameManager.Instance.levelType == GameManager.LevelType.Disaster)
        {
            return;
        }

        FTCore.Instance.VignetteMaterial.color = Color.black;
        if (GameManager.Instance.IsNormalLevel)
        {
            numeric.Text = "0";
        }

        _targScoreValue = _scoreValue = 0;
        _targBarValue = _barValue = 0;
        _playerDead = false;
        
        if (medalObject)
        {
            medalObject.transform.position = _origMedalPos;
            medalObject.transform.localScale = _origMedalScale;
            // Material 0 is the medal picture shown before any medal is earned.
            medalObject.renderer.sharedMaterial = medalMaterials[0];
        }
        if (hoopObject)
        {
            hoopObject.transform.position = _origHoopPos;
            hoopObject.transform.localScale = _origHoopScale;
        }
        if (starsObject)
        {
            starsObject.transform.position = _origStarPos;
            starsObject.transform.localScale = _origStarScale;
        }

        _scoreState = ScoreState.Normal;
        _starState = StarState.Normal;
        _hoopState = HoopState.Normal;

        _alertState = AlertState.None;
        
        lastSpeedVal = 0;

        _allCollectedPrizeUp = false;

        alertMessage.Text = string.Empty;

        // Speed levels re-place the medal markers along the bar for the current thresholds and
        // show the lose effect at once.
        if (GameManager.Instance.IsSpeedLevel)
        {
            PositionSpeedMedals();
            _barLoseGO.active = true;
        }
    }

    /// <summary>
    /// Slots 1 to 3 are placed at the bronze, silver and gold thresholds. Then every slot has its
    /// tweens stopped and its scale and color reset, since ShowMedal grows and fades them.
    /// </summary>
    void PositionSpeedMedals()
    {
        PositionMedal(GameManager.Instance.LevelSettings.bronzeThreshold, 1);
        PositionMedal(GameManager.Instance.LevelSettings.silverThreshold, 2);
        PositionMedal(GameManager.Instance.LevelSettings.goldThreshold, 3);

        for (int i = 0; i < speedMedals.Length; i++)
        {
            iTween.Stop(speedMedals[i]);
            speedMedals[i].transform.localScale = new Vector3(1, 1, 1);
            speedMedals[i].renderer.material.color = Color.white;
        }
    }

    /// <summary>
    /// Places one marker where the countdown bar will end when game time reaches the threshold:
    /// (limit − threshold)/limit along the fixed-width bar, measured from its left end. Then it
    /// shifts left by 9 − 3×index units: 6 for slot 1, 3 for slot 2 and 0 for slot 3.
    /// </summary>
    private void PositionMedal(int threshold, int index)
    {
        float amount = (GameManager.Instance.speedTimeLimit - threshold) / GameManager.Instance.speedTimeLimit;

        float xPos = bar.transform.position.x - (BAR_WIDTH / 2) + amount * BAR_WIDTH;

        Vector3 originalPos = speedMedals[index].transform.position;
        originalPos.x = xPos;

        originalPos.x -= (9 - 3 * index);


        speedMedals[index].transform.position = originalPos;
    }


    
	/// <summary>
	/// Ignores the argument and takes the running total from StatsManager as the new target;
	/// LateUpdate eases the shown number there.
	/// </summary>
	public void PointsGiven(int value)
	{
		_targScoreValue = StatsManager.Instance.Score;
		if(_scoreState == ScoreState.Normal)
		{
			BounceScoreUp();
		}
		
	}

    /// <summary>
    /// A zero star count in a level that has stars starts the one-off all-collected effect. Any
    /// other count gives a small bounce.
    /// </summary>
    public void StarsCollected(int value)
    {
        _targStarsValue = (StatsManager.Instance.Stars);
        
        if (_targStarsValue == 0 && StatsManager.Instance.StarsInLevel != 0)
        {
            AllStarsGet();
        }
        else
        {
            BounceStarUp();
        }
    }

    /// <summary>
    /// Unlike stars, the hoop text is written at once with no easing. Zero hoops in a level that
    /// has hoops starts the all-collected effect.
    /// </summary>
    public void HoopsCollected(int value)
    {
        _hoopsValue = (StatsManager.Instance.Hoops);
        numericHoops.Text = _hoopsValue.ToString();
        if (_hoopsValue == 0 && StatsManager.Instance.HoopsInLevel != 0)
        {
            AllHoopsGet();
        }
        else
        {
            BounceHoopUp();
        }
    }

    /// <summary>
    /// Works only in Normal levels. It sets the target as a fraction of max health and places the
    /// effects at the shown bar's edge, which is still easing. It shows the gain effect while the
    /// bar rises or both values are above 0.95, and the lose effect while it falls. If the values
    /// are equal and below 0.95, neither effect changes.
    /// </summary>
    public void HealthChanged(float health)
	{
		if (GameManager.Instance.levelType != GameManager.LevelType.Normal)
		{
			return;
		}

		ActorPlayer player = GameManager.Instance.Player;
		_targBarValue = health / player.MaxHealth;
		
		float barWidth = bar.width;
		float xPos = bar.transform.position.x - barWidth/2f + _barValue*barWidth;
		Vector3 barPos = new Vector3(xPos, bar.transform.position.y, bar.transform.position.z - 1);
		
		if(_barValue < _targBarValue || (_barValue > 0.95f && _targBarValue > 0.95f) )
		{
			_barLoseGO.active = false;
			if(!_screenShotMode)
				_barGainGO.active = true;
			_barGainGO.transform.position = barPos;
		}
		else if(_barValue > _targBarValue)
		{
			_barGainGO.active = false;
			
			// The gap in thousandths. For example, 0.503 shown against 0.500 gives 3, which counts
			// as settling, so a lose effect is not flashed for a tiny remaining gap.
			int barIntVal = Mathf.Abs((int) (_barValue*1000) - (int) (_targBarValue*1000));
			if(barIntVal <= 6) // Bar is settling down
			{ 
				if(_barSettleCount >= _barSettleAmnt)
				{
					_barLoseGO.active = false;
				}
				
				_barSettleCount++;
			}
			else
			{
				_barSettleCount = 0;
				if(!_screenShotMode)
					_barLoseGO.active = true;
				_barLoseGO.transform.position = barPos;
			}
		}
		
		bar.Value = _barValue;
	}
	
	/// <summary>
	/// Called from LateUpdate in Normal levels. It updates alerts, then sets the swimming player's
	/// eyes from the bar: below 0.05 closed, below 0.15 mega-ill, below 0.3 ill, otherwise normal.
	/// Each eye method is called only when the stored eye state changes.
	/// </summary>
	private void AffectPlayerHealth()
	{
		
		ActorPlayer player = GameManager.Instance.Player;
		alertMessageRoutine();
		if(player.State == ActorPlayer.States.Swim)
		{
			if(_targBarValue < 0.05f) // Critical
			{
				if(player.ReturnEyeState != ActorPlayer.EyeStates.Closed)
				{
					player.closedEyes();
                    player.ReturnEyeState = ActorPlayer.EyeStates.Closed;
				}
			}
			else if(_targBarValue < 0.15f) // Critical
			{
				if(player.ReturnEyeState != ActorPlayer.EyeStates.MegaIll)
				{
					player.megaIllEyes();
					player.ReturnEyeState = ActorPlayer.EyeStates.MegaIll;
				}
			}
			else if(_targBarValue < 0.3f) // Low
			{
				if(player.ReturnEyeState != ActorPlayer.EyeStates.Ill)
				{
					player.illEyes();
                    player.ReturnEyeState = ActorPlayer.EyeStates.Ill;
				}
			}
			else if(player.ReturnEyeState != ActorPlayer.EyeStates.Normal)
			{
				player.normalEyes();
                player.ReturnEyeState = ActorPlayer.EyeStates.Normal;
			}
		}
	}

    

    /// <summary>
    /// Chooses the alert from the target bar: below 0.15 Critical, 0.15 to 0.3 Low, 0.3 and up
    /// cleared. It acts only when the state changes, and starts the warning loop only if none is
    /// playing. A Hurt alert isn't cleared here; HideHurtMessage does that.
    /// </summary>
    private void alertMessageRoutine()
    {
        if (_targBarValue < 0.15 && _alertState != AlertState.Critical)
        {
            _alertState = AlertState.Critical;
            ShowAlertMessage(_criticalMsg, criticalColor, 0.1f);

            if (_audioAlertSource == null || !_audioAlertSource.isPlaying)
            {
                AudioMessage audioMsg = AudioPlaySingleVolLoop(AudioHealthLow, 0.5f);
                _audioAlertSource = audioMsg.SoundSource;
                _audioAlertId = audioMsg.ChannelId;
            }
        }
        else
        {
            if (_targBarValue >= 0.15 && _targBarValue < 0.3 && _alertState != AlertState.Low)
            {

                _alertState = AlertState.Low;
                ShowAlertMessage(_lowMsg, lowColor, 0.2f);

                if (_audioAlertSource == null || !_audioAlertSource.isPlaying)
                {
                    AudioMessage audioMsg = AudioPlaySingleVolLoop(AudioHealthLow, 0.5f);
                    _audioAlertSource = audioMsg.SoundSource;
                    _audioAlertId = audioMsg.ChannelId;
                }
            }
            else // 30% and above
            {

                if (_targBarValue >= 0.3 && _alertState != AlertState.None && _alertState != AlertState.Hurt)
                {
                    _alertState = _lastAlertState = AlertState.None;

                    if (_audioAlertSource != null && _audioAlertSource.isPlaying)
                    {
                        AudioStop(_audioAlertId);
                    }

                    HideAlertMessage();
                }
            }
        }
    }


    /// <summary>
    /// The Speed-level version of the health-eye mapping, based on time left: under 0.15 Opened,
    /// under 0.3 Normal, otherwise Evil. It writes the state every frame without calling any eye
    /// method.
    /// </summary>
    private void AffectPlayerSpeed()
    {

        alertMessageRoutine();
        ActorPlayer player = GameManager.Instance.Player;
        if (bar.Value < .15f)
        {
            player.ReturnEyeState = ActorPlayer.EyeStates.Opened;
        }
        else
        {
            if (bar.Value < .3f)
            {
                player.ReturnEyeState = ActorPlayer.EyeStates.Normal;
            }
            else
            {
                player.ReturnEyeState = ActorPlayer.EyeStates.Evil;
            }
        }

    }
    
    
    /// <summary>
    /// Starts the score pop only from Normal. iTween calls the method named in "oncomplete" on this
    /// GameObject by message, so renaming ScoreIsLarge or the other callbacks silently breaks the
    /// chain. Once the shown score stops changing, LateUpdate calls BounceScoreDown.
    /// </summary>
    public void BounceScoreUp()
	{
		if(_scoreState != ScoreState.Normal)
		{
			return;
		}
		
		_scoreState = ScoreState.Easing;
		
		numericObject.transform.localScale = Vector3.one;
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", new Vector3(1.2f, 1.2f, 1f));
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "ScoreIsLarge");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(numericObject, ht);
	}
	
	public void ScoreIsLarge()
	{
		_scoreState = ScoreState.Large;
	}
	
	public void BounceScoreDown()
	{
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", Vector3.one);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "ScoreIsDown");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(numericObject, ht);
	}
	
	public void ScoreIsDown()
	{
		_scoreState = ScoreState.Normal;
	}
	
	/// <summary>
	/// Grows the star counter to 1.5× its rest size on x and y. StarIsLarge shrinks it straight
	/// back, and StarIsDown allows the next bounce.
	/// </summary>
	public void BounceStarUp()
	{
		if(_starState != StarState.Normal)
		{
			return;
		}
		
		_starState = StarState.Easing;
		
		starsObject.transform.localScale = _origStarScale;
		Vector3 bounceUp = Vector3.Scale(_origStarScale, new Vector3(1.5f, 1.5f, 1f));
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", bounceUp);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "StarIsLarge");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(starsObject, ht);
	}
	
	public void StarIsLarge()
	{
		_starState = StarState.Large;
		
		BounceStarDown();
	}
	
	public void BounceStarDown()
	{
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", _origStarScale);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "StarIsDown");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(starsObject, ht);
	}
	
	public void StarIsDown()
	{
		_starState = StarState.Normal;
	}
	
	/// <summary>
	/// Runs once per level, because AllGot stays set until ResetHud. Stopping tweens on starsObject
	/// stops any earlier StarIsDown callback from setting the state back to Normal. The 0.1 s
	/// coroutine delay lets that stop take effect before new tweens start.
	/// </summary>
	public void AllStarsGet()
	{
		if(_starState == StarState.AllGot)
		{
			
			return;
		}
		_starState = StarState.AllGot;
		AudioMessage audioMsg = AudioPlaySingleVol(starsGotAudio, 1);
		AudioSource aSource = audioMsg.SoundSource;
		aSource.pitch = 1.2f;
		if(_allCollectedPrizeUp)
		{
			// While a hoop prize is up, it is sent home so the two prizes don't pile up on screen.
			FadeHoopOut(); // hoop will be hiding behind the star anyway
		}
		GameManager.Instance.HideTip();
		
		FTCore.Instance.VignetteMaterial.color = starColor;
		
		_allCollectedPrizeUp = true;
		
		iTween.Stop(starsObject);
		StartCoroutine(AllStarsUpDelay());
	}
	
	/// <summary>
	/// Grows the star to 10× and moves it to a fixed spot at the same time. When the move ends,
	/// FadeStarOut sends it back.
	/// </summary>
	public IEnumerator AllStarsUpDelay()
	{
		yield return new WaitForSeconds(0.1f);
		
		starsObject.transform.localScale = _origStarScale;
		Vector3 bounceUp = Vector3.Scale(_origStarScale, new Vector3(10f, 10f, 10f));
		Hashtable ht = new Hashtable();
		ht.Add("time", 1.0f);
		ht.Add("scale", bounceUp);
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(starsObject, ht);
		
		Hashtable ht_move = new Hashtable();
		ht_move.Add("time", 1.0f);
		ht_move.Add("x", 38);
		ht_move.Add("y", -11);
		ht_move.Add("oncompletetarget", gameObject);
		ht_move.Add("oncomplete", "FadeStarOut");
		ht_move.Add("easetype", iTween.EaseType.spring);
		iTween.MoveTo(starsObject, ht_move);
	}
	
	/// <summary>
	/// After _timeMedalDisplay, moves and scales the star back to its rest transform over one
	/// second. StarFadedOut then fades the vignette to black and clears the prize flag.
	/// </summary>
	public void FadeStarOut()
	{
		Hashtable ht = new Hashtable();
		ht.Add("delay", _timeMedalDisplay);
		ht.Add("time", 1.0f);
		ht.Add("x", _origStarPos.x);
		ht.Add("y", _origStarPos.y);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "StarFadedOut");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.MoveTo(starsObject, ht);
		
		Hashtable ht_scale = new Hashtable();
		ht_scale.Add("time", 1.0f);
		ht_scale.Add("delay", _timeMedalDisplay);
		ht_scale.Add("scale", _origStarScale);
		ht_scale.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(starsObject, ht_scale);
	}
	
	public void StarFadedOut()
	{
		FadeVignetteBlack();
		_allCollectedPrizeUp = false;
	}
	
	/// <summary>
	/// Tweens the vignette color to black over 0.2 s, undoing the color set when the prize, medal
	/// or alert appeared.
	/// </summary>
	private void FadeVignetteBlack()
	{
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("color", Color.black);
		ht.Add("easetype", iTween.EaseType.linear);
		iTween.ColorTo(FTCore.Instance.Vignette, ht);
	}
	
	/// <summary>
	/// Same cycle as the star bounce, but on all three axes. The shrink waits _timeHoopDisplay
	/// first, so the large hoop stays up briefly.
	/// </summary>
	public void BounceHoopUp()
	{
		if(_hoopState != HoopState.Normal)
		{
			return;
		}
		
		_hoopState = HoopState.Easing;
		
		hoopObject.transform.localScale = _origHoopScale;
		Vector3 bounceUp = Vector3.Scale(_origHoopScale, new Vector3(1.5f, 1.5f, 1.5f));
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", bounceUp);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "HoopIsLarge");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(hoopObject, ht);
	}
	
	public void HoopIsLarge()
	{
		_hoopState = HoopState.Large;
		
		BounceHoopDown();
	}
	
	public void BounceHoopDown()
	{
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("delay", _timeHoopDisplay);
		ht.Add("scale", _origHoopScale);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "HoopIsDown");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(hoopObject, ht);
	}
	
	public void HoopIsDown()
	{
		_hoopState = HoopState.Normal;
	}
	
	/// <summary>
	/// Hoop version of AllStarsGet, with the same run-once rule through AllGot.
	/// </summary>
	public void AllHoopsGet()
	{
		if(_hoopState == HoopState.AllGot)
		{
			
			return;
		}
		_hoopState = HoopState.AllGot;
        AudioPlaySingleVol(hoopsGotAudio, 1);
        
        if(_allCollectedPrizeUp)
		{
			FadeStarOut(); // star will be hiding behind the hoop anyway
		}
		GameManager.Instance.HideTip();
		
		FTCore.Instance.VignetteMaterial.color = hoopColor;
		
		_allCollectedPrizeUp = true;

		iTween.Stop(hoopObject);
		StartCoroutine(AllHoopsUpDelay());
	}
	
	/// <summary>
	/// Grows the hoop to 8× while moving it to a fixed spot; FadeHoopOut runs when the move ends.
	/// </summary>
	public IEnumerator AllHoopsUpDelay()
	{
		yield return new WaitForSeconds(0.1f);
		
		hoopObject.transform.localScale = _origHoopScale;
		Vector3 bounceUp = Vector3.Scale(_origHoopScale, new Vector3(8f, 8f, 8f));
		Hashtable ht = new Hashtable();
		ht.Add("time", 1.0f);
		ht.Add("scale", bounceUp);
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(hoopObject, ht);
		
		Hashtable ht_move = new Hashtable();
		ht_move.Add("time", 1.0f);
		ht_move.Add("x", -5);
		ht_move.Add("y", -92);
		ht_move.Add("oncompletetarget", gameObject);
		ht_move.Add("oncomplete", "FadeHoopOut");
		ht_move.Add("easetype", iTween.EaseType.spring);
		iTween.MoveTo(hoopObject, ht_move);
	}
	
	public void FadeHoopOut()
	{
		Hashtable ht = new Hashtable();
		ht.Add("delay", _timeMedalDisplay);
		ht.Add("time", 1.0f);
		ht.Add("x", _origHoopPos.x);
		ht.Add("y", _origHoopPos.y);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "HoopFadedOut");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.MoveTo(hoopObject, ht);
		
		Hashtable ht_scale = new Hashtable();
		ht_scale.Add("time", 1.0f);
		ht_scale.Add("delay", _timeMedalDisplay);
		ht_scale.Add("scale", _origHoopScale);
		ht_scale.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(hoopObject, ht_scale);
	}
	
	public void HoopFadedOut()
	{
		FadeVignetteBlack();
		_allCollectedPrizeUp = false;
	}
	
	
	/// <summary>
	/// In Speed levels, slot matInd+1 of medalColors and speedMedals is used. A medal type of value
	/// 0 lands on slot 1, which PositionMedal places at the bronze threshold. That marker grows to
	/// 4× and fades out. In other levels the type's value indexes medalMaterials and medalColors
	/// directly after a 0.1 s delay.
	/// </summary>
	public void ShowMedal(StatsManager.MedalType medalType)
	{
        AudioMessage audioMsg = AudioPlaySingleVol(medalGotAudio, 1);
        AudioSource aSource = audioMsg.SoundSource;
        aSource.pitch = 1.2f;

        int matInd = (int)medalType;

        if (GameManager.Instance.IsSpeedLevel)
        {

            matInd += 1;    // plus one as first one is no medal material
            FTCore.Instance.VignetteMaterial.color = medalColors[matInd];

            GameObject currMedalObj = speedMedals[matInd];
            
            Hashtable ht = new Hashtable();
            ht.Add("time", 0.2f);
            ht.Add("scale", new Vector3(4, 4, 1));
            ht.Add("easetype", iTween.EaseType.spring);
            
            iTween.ScaleTo(currMedalObj, ht);

            Hashtable ht2 = new Hashtable();
            ht2.Add("time", 1f);
            ht2.Add("alpha", 0f);
            ht2.Add("easetype", iTween.EaseType.linear);

            iTween.FadeTo(currMedalObj, ht2);
        }
        else
        {
			iTween.Stop(medalObject);
			StartCoroutine(MedalUpDelay(matInd));
        }
        
	}
	
	public IEnumerator MedalUpDelay(int materialId)
	{
		yield return new WaitForSeconds(0.1f);
		
		FTCore.Instance.VignetteMaterial.color = medalColors[materialId];
        medalObject.renderer.sharedMaterial = medalMaterials[materialId];

		GameManager.Instance.HideTip();

		BounceMedalUp();
	}
	
	/// <summary>
	/// The medal starts at zero scale at a fixed screen spot and springs to 6× its rest size.
	/// MoveMedal then returns it after _timeMedalDisplay, and MedalMoved clears the vignette.
	/// </summary>
	public void BounceMedalUp()
	{
		Vector3 bounceUp = Vector3.Scale(_origMedalScale, new Vector3(6, 6, 6));
		
		medalObject.transform.localScale = Vector3.zero;
		medalObject.transform.position = new Vector3(-26, -29, medalObject.transform.position.z);
		Hashtable ht = new Hashtable();
		ht.Add("time", 0.2f);
		ht.Add("scale", bounceUp);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "MoveMedal");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(medalObject, ht);
	}
	
	public void MoveMedal()
	{
		Hashtable ht = new Hashtable();
		ht.Add("delay", _timeMedalDisplay);
		ht.Add("time", 1.0f);
		ht.Add("x", _origMedalPos.x);
		ht.Add("y", _origMedalPos.y);
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "MedalMoved");
		ht.Add("easetype", iTween.EaseType.spring);
		iTween.MoveTo(medalObject, ht);
		
		Hashtable ht_scale = new Hashtable();
		ht_scale.Add("time", 1.0f);
		ht_scale.Add("delay", _timeMedalDisplay);
		ht_scale.Add("scale", _origMedalScale);
		ht_scale.Add("easetype", iTween.EaseType.spring);
		iTween.ScaleTo(medalObject, ht_scale);
	}
	
	public void MedalMoved()
	{
		FadeVignetteBlack();
	}
	
	/// <summary>
	/// Ignored while a multiplier is showing. Its tweens are stopped so a new pop doesn't mix with
	/// a finishing one.
	/// </summary>
	public void ShowMultiplier(int multiplier, Color msgColor)
	{
		if(_multiplierShowing)
		{
			return;
		}
		
		iTween.Stop(multiplierObject);
		StartCoroutine(MultiplierDelayUp(multiplier, msgColor));
	}
	
	/// <summary>
	/// Grows the label from zero to full size, then MultiplierFadeOut fades it after _timeDisplay
	/// and UnlockMultiplierMessage allows the next one.
	/// </summary>
	public IEnumerator MultiplierDelayUp(int multiplier, Color msgColor)
	{
		yield return new WaitForSeconds(0.1f);
		
		AudioMessage multiSoundMsg = AudioPlaySingleVol(multiplierAudio, 1);
        AudioSource multiSound = multiSoundMsg.SoundSource;
        multiSound.pitch = 1.5f;
     	
     	_multiplierShowing = true;
     	
     	multiplierObject.transform.localScale = Vector3.one;
     	
     	// The fade-out leaves alpha at 0, so alpha is reset to 1 here, or the next label would be
     	// invisible.
     	msgColor.a = 1;
		
		multiplierMessage.renderer.material.color = msgColor;
		multiplierMessage.Text = "x" + multiplier.ToString();
		
		Hashtable ht = new Hashtable();
    	ht.Add("time", 0.2f);
    	ht.Add("scale", Vector3.zero);
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "MultiplierFadeOut");
        ht.Add("easetype", iTween.EaseType.spring);
        
        iTween.ScaleFrom(multiplierObject, ht);
	}
	
	public void MultiplierFadeOut()
	{
		Hashtable ht = new Hashtable();
        ht.Add("time", 0.1f);
        ht.Add("delay", _timeDisplay);
        ht.Add("alpha", 0f);
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "UnlockMultiplierMessage");
        ht.Add("easetype", iTween.EaseType.linear);
        
        iTween.FadeTo(multiplierObject, ht);
       
	}

    /// <summary>
    /// Suppressed during any alert and while a combo is already up. It fades in over _timeInMsg;
    /// the oncompleteparams value false makes HideComboMessage keep its _timeDisplay delay before
    /// fading out. UnlockComboMessage clears the lock when the fade ends.
    /// </summary>
    public void ShowComboMessage( string comboMsg, Color msgColor, int multiplier, bool isSpecialMove)
    {
    	if(_alertState != AlertState.None)
    	{
    		
    		return;
    	}
    	if(_comboShowing)
    	{
    		
    		return;
    	}
    	
    	ShowMultiplier(multiplier, msgColor);
    	
		comboMessage.renderer.material.color = msgColor;
		comboMessage.Text = comboMsg;
		
		_comboShowing = true;
		
		Hashtable ht = new Hashtable();
        ht.Add("time", _timeInMsg);
        ht.Add("alpha", 1);
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "HideComboMessage");
        ht.Add("oncompleteparams", false);
        ht.Add("easetype", _easeTypeBoardIn);
		iTween.FadeTo(hudComboMsg, ht);
    }

    /// <summary>
    /// With ignoreDelay true, the fade starts at once; alerts use this to clear a combo message.
    /// </summary>
    public void HideComboMessage(bool ignoreDelay)
    {
    	if(hudComboMsg == null)
		{
			return;
		}
		
		Hashtable ht = new Hashtable();
		ht.Add("time", _timeOut);
		if(!ignoreDelay)
           	ht.Add("delay", _timeDisplay);
        ht.Add("alpha", 0);
        ht.Add("easetype", easeTypeBoardOut);
        ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "UnlockComboMessage");
		iTween.FadeTo(hudComboMsg, ht);
    }
    
    public void UnlockMultiplierMessage()
    {
    	_multiplierShowing = false;
    }

    public void UnlockComboMessage()
    {
    	_comboShowing = false;
    }

    /// <summary>
    /// Any combo message is cut short first. A repeat call for the alert state already on screen
    /// does nothing, so the looping flash isn't restarted every frame. flashTime sets how fast the
    /// named "alertFlash" tween ping-pongs the alpha, so critical (0.1) flashes faster than low
    /// (0.2).
    /// </summary>
    public void ShowAlertMessage(string alertMsg, Color msgColor, float flashTime)
    {
    	if(_comboShowing)
    	{
    		HideComboMessage(true);
    	}
    	
    	if(_alertShowing && _alertState == _lastAlertState)
    	{
    		
    		return;
    	}
    	
    	_lastAlertState = _alertState;
    	
    	_alertShowing = true;
    	
    	alertMessage.Text = alertMsg;
    	alertMessage.renderer.material.color = msgColor;
    	
    	FTCore.Instance.VignetteMaterial.color = msgColor;
    	
    	Hashtable ht = new Hashtable();
    	ht.Add("name", "alertFlash");
    	ht.Add("time", flashTime);
    	ht.Add("amount", 0);
		ht.Add("alpha", 1);
		ht.Add("looptype", iTween.LoopType.pingPong);
		ht.Add("easetype", easeTypeAlertFade);
		
		iTween.FadeTo(hudAlertMsg, ht);
    }

    /// <summary>
    /// Setting Hurt before the call makes the state differ from _lastAlertState, so the message
    /// shows even over a running low or critical alert.
    /// </summary>
    public void ShowHurtMessage()
    {
        _alertState = AlertState.Hurt;
        string hurtMsg = Locale.Text(Locale.L.TAKE_DAMAGE);

        ShowAlertMessage(hurtMsg, criticalColor, 0.05f);
    }
    public void HideHurtMessageWithDelay()
    {
    	_hurtMsgHideDelay = true;
    	_hurtMsgHideTime = FTCore.Instance.Time + 0.2f;
    }
    
    /// <summary>
    /// Returns the state to None. Above 0.3 the message fades. Below that it is left up, and the
    /// next alertMessageRoutine sees None and shows the low or critical message again.
    /// </summary>
    public void HideHurtMessage()
    {
        _alertState = AlertState.None;

        if (_targBarValue >= 0.3f)
        {
            HideAlertMessage();
        }
    }

    public void HideAlertMessage()
	{
		// After death the vignette keeps its color, unless the player is in PreLevelComplete.
		if(!_playerDead || GameManager.Instance.Player.State == ActorPlayer.States.PreLevelComplete)
		{
			FTCore.Instance.VignetteMaterial.color = Color.black;
		}
		
		Hashtable ht = new Hashtable();
		ht.Add("name", "alertFlash");
		ht.Add("time", _timeAlertFlash);
		ht.Add("alpha", 0);
		ht.Add("easetype", easeTypeAlertFade);
		ht.Add("oncompletetarget", gameObject);
        ht.Add("oncomplete", "UnlockAlertMessage");
		iTween.FadeTo(hudAlertMsg, ht);
	}

    public void StopAlertSounds()
    {
        if (_audioAlertSource != null && _audioAlertSource.isPlaying)
        {
            AudioStop(_audioAlertId);
        }
    }
	
	public void UnlockAlertMessage()
    {
    	_alertShowing = false;
    }

    /// <summary>
    /// Plays a looping clip at the camera position, with volume scaled by the SFX setting. Without
    /// a clip it returns a new, unplayed AudioMessage. AudioPlaySingleVol is the same but without
    /// looping.
    /// </summary>
    public AudioMessage AudioPlaySingleVolLoop(AudioClip sfx, float volLevel)
    {
        volLevel *= StatsManager.Instance.SfxLevel;
        AudioMessage audioMsg = new AudioMessage();
        if (sfx)
        {
            audioMsg = GameManager.Instance.AudioManager.Play(sfx, GameManager.Instance.GameCamera.transform.position, volLevel, 1, true);
        }
         
        return audioMsg;
    }

    public AudioMessage AudioPlaySingleVol(AudioClip sfx, float volLevel)
    {
        volLevel *= StatsManager.Instance.SfxLevel;
        AudioMessage audioMsg = new AudioMessage();

        if (sfx)
        {
            audioMsg = GameManager.Instance.AudioManager.Play(sfx, GameManager.Instance.GameCamera.transform.position, volLevel, 1, false);
        }

        return audioMsg;

    }

    public void AudioStop(int channelId)
    {
        // clean the reference to the audio alert loop so we're able to play it again
        if (channelId == _audioAlertId)
        {
            _audioAlertSource = null;
        }

        GameManager.Instance.AudioManager.StopChannel(channelId);

    }

    /// <summary>
    /// Works only while an alert source exists: it drops the pitch by 0.3 and records the mute
    /// flag. While muted, LateUpdate stops re-tuning pitch and volume, so the lowered pitch stays.
    /// </summary>
    public void AudioVolMute(bool shouldMute)
    {
        if (_audioAlertSource)
        {
        	_audioAlertSource.pitch -= 0.3f;
        	_audioMuted = shouldMute;
        }
    }
}
