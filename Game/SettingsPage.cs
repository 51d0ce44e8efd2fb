/*
 * Runs a settings screen with three rows: music volume slider (0), sound-effects slider (1) and a
 * mouse/keys toggle pair (2). The first LateUpdate calls DisplaySettings, which loads saved values
 * from StatsManager, fades the panel in and highlights row 0. nextSetting and prevSetting move the
 * highlight with wraparound. activateControl swaps materials and plays a highlight sound; for row
 * 1 it also plays a demo sound so changes to the effects volume can be heard. increaseSetting and
 * decreaseSetting step the active slider or flip the toggles, and hideSettings writes the values
 * back to StatsManager and the menu manager. With a controller attached, the toggle row is hidden
 * and only the two sliders cycle.
 */
using UnityEngine;
using System.Collections;

public class SettingsPage : MonoBehaviour
{
    public SpriteText musicLabel;
    public SpriteText sfxLabel;

    public GameObject musicLabelBg;
    public GameObject sfxLabelBg;

    public GameObject settingsHolder;
    public GameObject[] controlHolders;
    public UISlider[] sliderControls;
    public Material[] sliderOffMaterials;
    public Material[] sliderOnMaterials;
    public GameObject[] sliderGameObjects;
    public Material SelectedFontMaterial;
    public Material DeSelectedFontMaterial;
    public Material SelectedBgMaterial;
    public Material DeSelectedBgMaterial;
    public GameObject[] Titles;
    public GameObject[] TitleBgs;

    public MainMenuManager _mainMenuManager;

    public AudioClip AudioHighlight;
    public AudioClip AudioChange;

    public UIStateToggleBtn ControlsMouseToggle;
    public UIStateToggleBtn ControlsKeysToggle;

    public float HighScale = 1;
    public float LowScale = 0.6f;
    public float HighLightTime = 0.2f;
    public iTween.EaseType HighLightEase = iTween.EaseType.easeInOutQuad;

    /// <summary>
    /// Step applied per increase or decrease call; 0.02 means 50 steps from 0 to 1.
    /// </summary>
    private float _sliderChange = 0.02f;
    private AudioSource _sfxDemoSource;
    /// <summary>
    /// Number of rows nextSetting and prevSetting cycle through: 2 with a controller, otherwise the
    /// length of controlHolders.
    /// </summary>
    private int _totalControls;
    private int _controlIndex;
    private UISlider _activeSlider;
    private FTAudioManager _audioManager;
    private bool _isShowing;
    /// <summary>
    /// Pending mouse-control choice; it is only persisted in hideSettings.
    /// </summary>
    private bool _pcMouseControl;

    /// <summary>
    /// _isSetting is set true here and nowhere else in this class, so the settings are displayed on
    /// the first LateUpdate only.
    /// </summary>
    public void LateUpdate()
    {
        if (!_isShowing)
        {
            DisplaySettings();
            _isShowing = true;
        }
    }
    
	public void  Start ()
	{
        _audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<FTAudioManager>();
        if(InputManager.Instance.haveController()==true)
        {   _totalControls=2;
        }else{
        _totalControls = controlHolders.Length;
        }
	}

    public void DisplaySettings()
    {
        settingsHolder.SetActiveRecursively(true);
        // With a controller, the toggle row and both toggle buttons are hidden, leaving the two
        // slider rows.
        if(InputManager.Instance.haveController()==true)
        {
        controlHolders[2].SetActiveRecursively(false);
        ControlsMouseToggle.gameObject.active = false;
        ControlsKeysToggle.gameObject.active = false;
        }else {
            _totalControls = controlHolders.Length;
        }

        populateSettingsFields();
        // The labels and their backgrounds are sized before the saved values are loaded into the
        // sliders and toggles.
        setSavedSettings();
        
        // FadeFrom with alpha 0 animates the panel from transparent up to its current alpha over
        // 0.4 seconds.
        Hashtable args = new Hashtable();
        args.Add("alpha", 0.0f);
        args.Add("easetype", iTween.EaseType.easeOutQuad);
        args.Add("time", 0.4F);
        
        iTween.FadeFrom(settingsHolder, args);
        
        controlHolders[0].transform.localScale = new Vector3(LowScale, LowScale, 1);
		controlHolders[1].transform.localScale = new Vector3(LowScale, LowScale, 1);
        controlHolders[2].transform.localScale = new Vector3(LowScale, LowScale, 1);

        _controlIndex = 0;
        // Row 0 is highlighted and row 1 is explicitly de-highlighted.
        activateControl(0);
        deActivateControl(1);
    }

    /// <summary>
    /// Acts only on the effects row, restarting the demo sound at the slider's volume; it relies on
    /// activateControl(1) having created _sfxDemoSource.
    /// </summary>
    public void ActivateControls()
    {
        if (_controlIndex == 1)
        {
            _sfxDemoSource.Play();
            _sfxDemoSource.volume = sliderControls[_controlIndex].Value;
        }
    }

    /// <summary>
    /// The two toggles mirror each other: mouse control on puts the mouse button in state 0 and the
    /// keys button in state 1, and off reverses them. ActivateControlToggles maps these to
    /// highlighted states 2 and 3.
    /// </summary>
    private void setSavedSettings()
    {
        StatsManager stats = StatsManager.Instance;

        sliderControls[0].Value = stats.MusicLevel;
        sliderControls[1].Value = stats.SfxLevel;
        _pcMouseControl = stats.PcMouseControl;
        if (_pcMouseControl == true)
        {
            Debug.Log("TRUE");
            ControlsMouseToggle.SetToggleState(0);
            ControlsKeysToggle.SetToggleState(1);
        }
        else
        {
            Debug.Log("FALSE");
            ControlsMouseToggle.SetToggleState(1);
            ControlsKeysToggle.SetToggleState(0);
        }
    }

    private void populateSettingsFields()
    {
        musicLabel.Text = Locale.Text(Locale.L.MUSIC_VOL);
        sfxLabel.Text = Locale.Text(Locale.L.SFX_VOL);

        ScaleBg(musicLabelBg, musicLabel.gameObject);
        ScaleBg(sfxLabelBg, sfxLabel.gameObject);
    }

    /// <summary>
    /// Centres the background horizontally on the label's rendered bounds and sets its x scale to
    /// the distance from the label's position to its right edge divided by 58. For example, an edge
    /// 116 units right of the label origin gives an x scale of 2.
    /// </summary>
    private void ScaleBg(GameObject textBg, GameObject textHolder)
    {
        Vector3 cloudPos = textBg.transform.position;
        cloudPos.x = textHolder.renderer.bounds.center.x;
        textBg.transform.position = cloudPos;

        Vector3 prefScale = textBg.transform.localScale;
        prefScale.x = (textHolder.renderer.bounds.max.x - textHolder.transform.position.x) / 58;
        textBg.transform.localScale = prefScale;
    }

    /// <summary>
    /// Persists both slider values and the mouse choice, pushes the effects volume to the menu, and
    /// stops the demo sound if one exists.
    /// </summary>
    public void hideSettings()
    {
            Debug.Log("save pcMouseControl = "+_pcMouseControl);
            StatsManager.Instance.SetSettings(sliderControls[0].Value, sliderControls[1].Value, _pcMouseControl);
            _mainMenuManager.SetMenuFxVol(sliderControls[1].Value);
        if (_sfxDemoSource != null)
        {
            _sfxDemoSource.Stop();
        }
    }

    public void MusicSliderChange()
    {
    }

    /// <summary>
    /// On the toggle row, canToggle decides whether the buttons flip. On a slider row, the value
    /// rises by _sliderChange while below 1 and is applied at once: the effects row sets the demo
    /// source volume, the music row sets the menu music volume. This relies on _activeSlider set by
    /// activateControl.
    /// </summary>
    public void increaseSetting(bool canToggle)
    {
        if (_controlIndex == 2)
        {
            if(canToggle==true){
            toggleControlToggles();
            }
        } else{
        if (_activeSlider.Value < 1)
        {
            _activeSlider.Value += _sliderChange;
        

            if (_controlIndex == 1)
            {
                _sfxDemoSource.volume = _activeSlider.Value;
            }else{
                _mainMenuManager.SetMenuMusicVol(_activeSlider.Value);
            }
        }
    }
    }

    /// <summary>
    /// Mirror of increaseSetting: steps the slider down while above 0, or flips the toggles on row
    /// 2.
    /// </summary>
    public void decreaseSetting(bool canToggle)
    {
         if (_controlIndex == 2)
        {
            if(canToggle==true){
            toggleControlToggles();
            }
         } else {
            
        if (_activeSlider.Value > 0)
        {
            _activeSlider.Value -= _sliderChange;
        

            if (_controlIndex == 1)
            {
                _sfxDemoSource.volume = _activeSlider.Value;
            }else{
                _mainMenuManager.SetMenuMusicVol(_activeSlider.Value);
            }
        }
    } }
   
    
    /// <summary>
    /// States 2 and 3 are the highlighted forms of 0 and 1. The mouse button in state 2 means mouse
    /// control is on, so moving it to 3 turns mouse control off, and the keys button always flips
    /// the other way.
    /// </summary>
    public void toggleControlToggles()
    {
        if(ControlsMouseToggle.StateNum == 2)
        {
            _pcMouseControl = false;
            ControlsMouseToggle.SetToggleState(3);
        }else if(ControlsMouseToggle.StateNum == 3)
        {
            _pcMouseControl = true;
            ControlsMouseToggle.SetToggleState(2);
        }
 
        if(ControlsKeysToggle.StateNum == 2)
        {
            ControlsKeysToggle.SetToggleState(3);
        }else if(ControlsKeysToggle.StateNum == 3)
        {
            ControlsKeysToggle.SetToggleState(2);
        }
    }

    /// <summary>
    /// Wraps past the last row: with 3 rows, index 2 goes to 0.
    /// </summary>
    public void nextSetting()
    {
        deActivateControl(_controlIndex);
        _controlIndex++;
        if (_controlIndex == _totalControls)
        {
            _controlIndex = 0;
        }
        activateControl(_controlIndex);
    }

    /// <summary>
    /// Wraps below zero to the last row, _totalControls - 1.
    /// </summary>
    public void prevSetting()
    {
        deActivateControl(_controlIndex);
        _controlIndex--;
        if (_controlIndex < 0)
        {
            _controlIndex = _totalControls - 1;
        }
        activateControl(_controlIndex);
    }

    /// <summary>
    /// Highlights the row's title and plays the highlight sound. For row 2 it greys both sliders
    /// and highlights the toggles. For a slider row it turns the other slider off, turns this one
    /// on and makes it _activeSlider.
    /// </summary>
    public void activateControl(int controlIndex)
    {
        GameObject currControl = controlHolders[controlIndex];
        
        TitleBgs[controlIndex].renderer.sharedMaterial = SelectedBgMaterial;
        Titles[controlIndex].renderer.sharedMaterial = SelectedFontMaterial;

        // The highlight sound plays at half the effects volume, so an effects slider at 0.8 gives
        // 0.4.
        float vol = 0.5f*sliderControls[1].Value; 
        _audioManager.Play(AudioHighlight, Camera.main.transform.position, vol, 1, false);

        int otherSlider = 1;

        if (controlIndex == 2)
        {
         // Row 2 leaves _activeSlider unchanged; increaseSetting and decreaseSetting don't read it
         // on that row.
         Transform[] children = sliderControls[0].gameObject.GetComponentsInChildren<Transform>();
         foreach (Transform c in children)
         {
            c.gameObject.renderer.sharedMaterial = sliderOffMaterials[0];
         }

         children = sliderControls[1].gameObject.GetComponentsInChildren<Transform>();
         foreach (Transform c in children)
         {
            c.gameObject.renderer.sharedMaterial = sliderOffMaterials[1];
         }
            ActivateControlToggles(true);

         return;
        }
        ActivateControlToggles(false);

        if (controlIndex == 1)
        {
            // otherSlider names the other slider, which is turned off below: 0 when the effects row is
            // active, 1 otherwise.
            otherSlider = 0;
            if (_sfxDemoSource == null)
            {
                // The first visit creates the demo source through the audio manager and keeps it;
                // later visits replay it at the current slider value.
                _sfxDemoSource = _audioManager.Play(AudioChange, Camera.main.transform.position, sliderControls[controlIndex].Value, 1, true).SoundSource;
            }
            else
            {
                _sfxDemoSource.Play();
                _sfxDemoSource.volume = sliderControls[controlIndex].Value;
            }
            
            _mainMenuManager.SetMenuFxVol(sliderControls[controlIndex].Value);
        }else if (controlIndex == 0)//adjust music vol
        {
            // Moving to the music row stops the effects demo.
            if (_sfxDemoSource != null)
            {
                _sfxDemoSource.Stop();
            }
            _mainMenuManager.SetMenuMusicVol(sliderControls[controlIndex].Value);
        }
        
        // sliderOffMaterials is indexed by slider and sliderOnMaterials by row, so both arrays
        // need one entry per slider.
        Transform[] children2 = sliderControls[otherSlider].gameObject.GetComponentsInChildren<Transform>();
         foreach (Transform c in children2)
         {
            c.gameObject.renderer.sharedMaterial = sliderOffMaterials[otherSlider];
         }


         children2 = sliderControls[controlIndex].gameObject.GetComponentsInChildren<Transform>();
         foreach (Transform c in children2)
         {
            c.gameObject.renderer.sharedMaterial = sliderOnMaterials[controlIndex];
         }
         _activeSlider = sliderControls[controlIndex];
    }

    /// <summary>
    /// true maps states 0/1 to highlighted 2/3, and false maps them back. The sequential ifs don't
    /// double-apply because a state freshly set to 2 or 0 no longer matches the next test.
    /// </summary>
    public void ActivateControlToggles(bool setActive)
    {
    if(setActive==true){
        if(ControlsMouseToggle.StateNum == 0) {
            ControlsMouseToggle.SetToggleState(2);
        }
        if(ControlsMouseToggle.StateNum == 1) {
            ControlsMouseToggle.SetToggleState(3);
        }

        if(ControlsKeysToggle.StateNum == 0) {
            ControlsKeysToggle.SetToggleState(2);
        }
        if(ControlsKeysToggle.StateNum == 1) {
            ControlsKeysToggle.SetToggleState(3);
        }
    } else {
         if(ControlsMouseToggle.StateNum == 2) {
            ControlsMouseToggle.SetToggleState(0);
        }
        if(ControlsMouseToggle.StateNum == 3) {
            ControlsMouseToggle.SetToggleState(1);
        }

        if(ControlsKeysToggle.StateNum == 2) {
            ControlsKeysToggle.SetToggleState(0);
        }
        if(ControlsKeysToggle.StateNum == 3) {
            ControlsKeysToggle.SetToggleState(1);
        }

    }
    }

    /// <summary>
    /// Restores only the title materials; slider materials change when the next activateControl
    /// runs.
    /// </summary>
    public void deActivateControl(int controlIndex)
    {
        GameObject currControl = controlHolders[controlIndex];

        TitleBgs[controlIndex].renderer.sharedMaterial = DeSelectedBgMaterial;
        Titles[controlIndex].renderer.sharedMaterial = DeSelectedFontMaterial;
    }
}
