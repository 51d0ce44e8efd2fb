/*
 * Plays splash objects one after another, each for its entry in splashTimes, then loads nextScene
 * or opens the main menu at a deep-linked state. Awake hides every splash but the first, and Start
 * calls StartShowSplash. StartShowSplash sets up the current splash according to its component: a
 * controller notice, a save notice that waits on StatsManager's first-load check, or an animation
 * with optional subtitles. Update compares Time.time with the deadlines set by Countdown and
 * FadeOutCountdown, fades out just before a splash ends, and calls ShowNextMovie on timeout or,
 * where allowed, on select or cancel. ShowNextMovie hides the current splash and either starts the
 * next one or finishes the sequence. PauseMovie stores the remaining time on pause and rebuilds
 * both deadlines on resume.
 */
using UnityEngine;

// This script will play each splashscreen with how long they should play for.
public class SplashScreens : MonoBehaviour
{
    /// <summary>
    /// The fade-out starts this many seconds before a splash's time runs out.
    /// </summary>
    private const float FADE_OUT_TIME = 0.6f;
    /// <summary>
    /// Amounts to one second, which PauseMovie subtracts from the time left when pausing.
    /// </summary>
    public const float XMB_MOVIE_PAUSE_OFFSET = 0.5f + 0.5f;  // 0.5 is for fading time and other 0.5 is actual pause
    
    public GameObject[] splashes;
    public float[] splashTimes;
    public string nextScene;
    public string menuDeepLink;
    public ButtonPrompts SkipPrompt;
    public MovieFade movieFade;
    public GameObject BindChoice;

    /// <summary>
    /// Index into splashes, splashTimes and both flag arrays; it equals splashes.Length once the
    /// sequence is over.
    /// </summary>
    private int _currentSplash;
    /// <summary>
    /// Per-splash flag so the fade-out fires once per splash.
    /// </summary>
    private bool[] _fadeTimeExpired;
    private bool[] _timerExpired;
    /// <summary>
    /// Both deadlines are absolute Time.time values.
    /// </summary>
    private float _splashChangeTime;
    private float _splashFadeTime;
    /// <summary>
    /// Seconds left on the current splash, captured when pausing.
    /// </summary>
    private float _pausedTime;
    private InputManager _inputManager;
    private bool _isSaveNotificationScreen;
    private StatsManager.FirstLoadState _firstLoadState;
    private bool _disableInput;
    
    public bool DisableInput
    {
        get { return _disableInput; }
        set { _disableInput = value; }
    }

    // Use this for initialization
    public void Awake()
    {
        // Requires at least one splash; indexing splashes[0] throws on an empty array.
        _inputManager = FTCore.Instance.InputManager;
        
        _isSaveNotificationScreen = false;
        foreach (GameObject splash in splashes)
        {
            splash.SetActiveRecursively(false);
        }
        splashes[0].SetActiveRecursively(true);
        _currentSplash = 0;
        _fadeTimeExpired = new bool[splashes.Length];
        _timerExpired = new bool[splashes.Length];
    }

// Update is called once per frame
    public void Update()
    {
        // Nothing more happens after the last splash.
        if (_currentSplash >= splashes.Length)
        {
            return;
        }

        if (Time.time >= _splashFadeTime && _fadeTimeExpired[_currentSplash] == false) {
            FadeOutMovie();
            _fadeTimeExpired[_currentSplash] = true;
        }

        if (Time.time >= _splashChangeTime) {
            _timerExpired[_currentSplash] = true;
        }

        if (_currentSplash < splashes.Length)
        {
            // A save screen waits until StatsManager reports a first-load state other than
            // UnKnown.
            if (_isSaveNotificationScreen)
            {
                StatsManager stats = StatsManager.Instance;
                _firstLoadState = stats.CheckFirstLoadState;

                if (_firstLoadState != StatsManager.FirstLoadState.UnKnown)
                {
                    //only need to run this once no need to check the time eveytime.
                    if (splashTimes[_currentSplash] == 0)
                    {
                        // A splashTimes entry of 0 marks a save screen whose duration isn't set
                        // yet. FirstLoad sets it to 8 and anything else to 1, so this block runs
                        // once. Bind leaves it 0 and resets the state to UnKnown, so the check
                        // waits for a new state.
                        if (_firstLoadState == StatsManager.FirstLoadState.Bind)
                        {
                            BindChoice.SetActiveRecursively(true);
                            BindChoice.GetComponent<BindMenu>().OnScreenActivated();
                            stats.CheckFirstLoadState = StatsManager.FirstLoadState.UnKnown;
                        }
                        else
                            if (_firstLoadState == StatsManager.FirstLoadState.FirstLoad)
                            {
                                splashTimes[_currentSplash] = 8;
                                _timerExpired[_currentSplash] = false;
                            }
                            else
                            {
                                splashTimes[_currentSplash] = 1;
                                _timerExpired[_currentSplash] = false;
                            }
                        // Called after splashTimes is set, so a first load at Time.time 3 gets a
                        // deadline of 11.
                        Countdown();
                    }
                    // Moving on needs both the timer to have expired and the stats to be loaded.
                    if (_timerExpired[_currentSplash] && stats.HaveLoadedStats)
                    {
                        ShowNextMovie();
                    }
                }
            }
            else
                if (_timerExpired[_currentSplash] == true ||
                    (_inputManager.GetButtonDown(InputManager.Controls.UISelect) && !_disableInput) ||
                    _inputManager.GetButtonDown(InputManager.Controls.UICancel))
                {
                    // if on intro
                    if (Application.loadedLevelName != "End")
                    {
                        if (_currentSplash == 0 && _timerExpired[_currentSplash] == false)
                        {
                            return;
                        }
                    }
                    //if on end and have not watched ending yet
                    else
                    {
                        // In End, buttons only skip once the ending has been watched.
                        if (StatsManager.Instance.HasWatchedEndMovie == false &&
                            _timerExpired[_currentSplash] == false)
                        {
                            return;
                        }
                    }

                    //if doing first load and the bind screen is up
                    if (StatsManager.Instance.CheckFirstLoadState == StatsManager.FirstLoadState.FirstLoad &&
                        _timerExpired[_currentSplash] == false)
                    {
                        return;
                    }

                    //stop the ani if possible
                    DerrickAni animation = splashes[_currentSplash].GetComponent<DerrickAni>();
                    if (animation != null)
                    {
                        animation.StopAnimation();
                    }

                    ShowNextMovie();
                }
        }
    }

    public void Start()
    {
        StartShowSplash();
    }

    private void StartShowSplash()
    {
        // A watched ending shows the skip prompt straight away.
        if (Application.loadedLevelName == "End" && StatsManager.Instance.HasWatchedEndMovie)
        {
            SkipPrompt.SetPrompts(ButtonPrompts.PromptStates.Skip);
        }

        

        ControllerNotification notification = splashes[_currentSplash].gameObject.GetComponent<ControllerNotification>();
       
        SaveNotification saveNotification = splashes[_currentSplash].gameObject.GetComponent<SaveNotification>();
        
        if (notification != null)
        {
            // With a controller the controller notice is skipped at once; the next splash has
            // already set itself up.
            if (InputManager.Instance.haveController() ==true)
            {
                Debug.Log("StartShowSplash haveController");
                ShowNextMovie();
                return;
            }else{
                Debug.Log("StartShowSplash NO haveController");
                splashes[_currentSplash].SetActiveRecursively(true);
            }
                
            // The notice runs on its splashTimes entry and can be skipped like a movie, since this
            // flag is false.
            _isSaveNotificationScreen = false;
            Countdown();
            FadeOutCountdown();
        }
        else if(saveNotification!=null)
        {
            splashes[_currentSplash].SetActiveRecursively(true);
            saveNotification.StartSaveLoad();
            // Timing is handed to the save-screen branch of Update; no countdown is set here.
            _isSaveNotificationScreen = true;
        }
        else
        {
            splashes[_currentSplash].SetActiveRecursively(true);

            DerrickAni animation = splashes[_currentSplash].gameObject.GetComponent<DerrickAni>();

            if (animation != null)
            {
                // The first splash of Intro hides the fade instead of fading in.
                if (Application.loadedLevelName == "Intro" && _currentSplash==0)
                {
                    if (movieFade != null)
                    {
                        movieFade.HideFade();
                    }
                }else{
                    FadeInMovie();
                }

                animation.PlayAnimation();
                SubtitleManager subtitleManager = splashes[_currentSplash].gameObject.GetComponent<SubtitleManager>();
                if (subtitleManager != null)
                {
                    subtitleManager.StartSubtitles();
                }
            }

            _isSaveNotificationScreen = false;
            Countdown();
            FadeOutCountdown();
        }
    }

    private void ShowNextMovie()
    {
        splashes[_currentSplash].SetActiveRecursively(false);

        _currentSplash++;

        if (Application.loadedLevelName == "Intro")
        {
            if (SkipPrompt != null)
            {
                // In Intro, from the third splash on, repeat loads get a skip prompt;
                // _firstLoadState is only updated while Update polls a save screen.
                if (_currentSplash >= 2 && _firstLoadState == StatsManager.FirstLoadState.RepeatLoad)
                {
                    SkipPrompt.SetPrompts(ButtonPrompts.PromptStates.Skip);
                }
            }
        }

        if (_currentSplash < splashes.Length)
        {
            //ShowNextSplash
            StartShowSplash();
        }
        else
        {
            //FinishedSplash
            if (nextScene != string.Empty)
            {
                if (SkipPrompt != null)
                {
                    SkipPrompt.gameObject.SetActiveRecursively(false);
                }

                // _currentSplash now equals splashes.Length, so the last splash sits at index - 1.
                DerrickAni animation = splashes[_currentSplash - 1].GetComponent<DerrickAni>();
                if (animation != null)
                {
                    animation.StopAnimation();
                }

                StartCoroutine(FTScreenManager.Instance.Pop(true, true));

                // "Credits" opens the credits menu; any other value is used as a level name with
                // the menu in its Play state.
                if (menuDeepLink != string.Empty)
                {
                    MenuMessage message = new MenuMessage();
                    if (menuDeepLink == "Credits")
                    {
                     message.NextLevel = null;
                     message.NextMenuState = MainMenuManager.MenuStates.Credits;
                    }else{                    
                    message.NextLevel = menuDeepLink;
                    message.NextMenuState = MainMenuManager.MenuStates.Play;
                    }
                    FTCore.Instance.LoadScene("MainMenu", message);
                }
                else
                {
                    FTCore.Instance.LoadScene(nextScene, null);
                }

                if (Camera.main != null)
                {
                    Camera.main.depth = 0;
                }
            }
        }
    }

    /// <summary>
    /// Time.time 12 with a splashTimes entry of 5 gives a change time of 17.
    /// </summary>
    private void Countdown()
    {
        _splashChangeTime = Time.time + splashTimes[_currentSplash];
    }

    /// <summary>
    /// The same inputs give a fade time of 12 + 5 - 0.6 = 16.4.
    /// </summary>
    private void FadeOutCountdown()
    {
        _splashFadeTime = Time.time + splashTimes[_currentSplash] - FADE_OUT_TIME;
    }

    private void FadeOutMovie()
    {
        if (movieFade != null)
        {
            movieFade.FadeUp();
        }
    }

    private void FadeInMovie()
    {
        if (movieFade != null)
        {
            movieFade.FadeDown();
        }
    }
    
    /// <summary>
    /// Only acts on splashes with a DerrickAni; subtitles and the animation are paused or resumed
    /// together.
    /// </summary>
    public void PauseMovie(bool shouldPause)
    {
        DerrickAni animation = splashes[_currentSplash].GetComponent<DerrickAni>();
        
        if (animation != null)
        {
            // record the pause start time if pausing
            if (shouldPause)
            {
                // The stored time is what remains minus XMB_MOVIE_PAUSE_OFFSET. A change due at 20
                // and paused at 15 stores 4, and resuming at 30 moves the change to 34 and the
                // fade to 33.4.
                _pausedTime = _splashChangeTime - (Time.time + XMB_MOVIE_PAUSE_OFFSET);
            }
            // else extend the change and fade time appropriately
            else
            {
                _splashChangeTime = Time.time + _pausedTime;
                _splashFadeTime   = _splashChangeTime - FADE_OUT_TIME;
            }
            
            SubtitleManager subtitleManager = splashes[_currentSplash].gameObject.GetComponent<SubtitleManager>();
            
            if (subtitleManager != null)
            {
                subtitleManager.PauseSubtitles(shouldPause);
            }
            
            animation.PauseAnimation(shouldPause);
        }
    }
}
