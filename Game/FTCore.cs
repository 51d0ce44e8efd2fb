/*
 * Holds the single global system object that survives scene loads; it is created on first use from
 * the prefab named by the launcher and reached through Instance. Awake gathers the loader, tip,
 * breadcrumb, logo and vignette objects by tag. LoadScene stores a message for the next scene and
 * runs a coroutine that raises the loading screen, unloads unused assets, loads the level
 * asynchronously and then lowers the screen. A counter in DisplayLoadingAnimation lets overlapping
 * requests share one loader, which fades out through iTween before its rendering is switched off.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton class that manages all global bits and pieces
/// </summary>

public class FTCore : MonoBehaviour
{
	public static Vector2 		assetResolution = new Vector2((float)Screen.width, (float)Screen.height);
	/// <summary>
	/// Halves with integer division before converting, so a width of 1025 gives 512, not 512.5.
	/// </summary>
	public static Vector2 		halfResolution = new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2));

	private GameObject			_systemObject;
	public InputManager			inputManager;
	private GameObject			_loadingAnimationPrefab;
	private object				_sceneMessage;
	private FTObject			_dataLoadingAnim;
	private int					_dataLoadingCount;
	private GameObject			_selectionInfo;
	private LoadingTips			_loadingTips;
	private SpriteText			_subCrumb;
	private SpriteText			_subSubCrumb;
	private SpriteText			_subCrumbHeader;
	private SpriteText			_subSubCrumbHeader;
	private GameObject			_logo;
	private GameObject			_loadingBg;
	private int					_lastTip;
	private GameObject			_vignette;
	private Camera				_uiCamera;
	private Perlin				_perlin;

    public GameObject			SystemObject
	{
		get { return _systemObject; }
	}
	public InputManager			InputManager
	{
		get { return inputManager; }
	}
	public object				SceneMessage
	{
		get { return _sceneMessage; }
		set { _sceneMessage = value; }
	}
	public GameObject 			Vignette
	{
		get {return _vignette; }
	}
	public Material 			VignetteMaterial
	{
		get { return _vignette.renderer.material; }
	}
	public Camera				UICamera
	{
		get { return _uiCamera; }
	}

	public Perlin Perlin {
		get { return _perlin; }
		set { _perlin = value; }
	}

	/// <summary>
	/// Set once by Initialise. _destroyed stops Instance from rebuilding the system object after
	/// OnDestroy has run.
	/// </summary>
	private static FTCore _instance = null;
	private static bool _destroyed = false;

	public float				Time
	{
		get {	return FTScreenManager.Instance.Time; }
	}

	public float				UnityVersion
	{
		// Reads the major and minor version, "3.5" of "3.5.7f6", as a float in any locale.
		get { string version = Application.unityVersion; return float.Parse(version.Substring(0, version.IndexOf('.', version.IndexOf('.') + 1)), System.Globalization.CultureInfo.InvariantCulture); }
	}

	public static  FTCore		Instance
	{
		get {
			if (_instance == null && !_destroyed)
			{
				Initialise();
			}
			return _instance;
		}
	}

	public MenuMessage			MenuDefaults
	{
		get { return (MenuMessage)_sceneMessage; }
	}

	/// <summary>
	/// On first call an object tagged FTLauncher with FTLaunchSettings must exist. The method
	/// clones that object's systemObject prefab, names the copy, keeps it across scene loads and
	/// uses its FTCore as the instance. Later calls do nothing.
	/// </summary>
	public static void	Initialise()
	{
		if (_instance == null && !_destroyed)
		{
			GameObject template = GameObject.FindWithTag("FTLauncher").GetComponent<FTLaunchSettings>().systemObject;
			GameObject go = Instantiate(template) as GameObject;
			go.name = "_System";
			_instance = go.GetComponent<FTCore>();
			_instance._systemObject = go;
			DontDestroyOnLoad(go);
			Locale.UseSystemLanguage();
		}
	}
	
	void Awake()
	{
		// Each tag looked up here must match an active object, or the GetComponent calls that
		// follow fail.
		_uiCamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		_dataLoadingAnim = GameObject.FindWithTag("LoadingAnimation").GetComponent<FTObject>();
		_dataLoadingAnim.UpdateEnabled = false;
		_dataLoadingAnim.RenderEnabled = false;
		_dataLoadingCount = 0; //---> Now the loading animation Appears for the first time on LoadScene.
		_loadingTips = GameObject.FindWithTag("Tips").GetComponent<LoadingTips>();
		_selectionInfo = GameObject.FindWithTag("SelectionInfo");
		_vignette = GameObject.FindWithTag("Vignette");
		_subCrumb = GameObject.FindWithTag("SubCrumb").GetComponent<SpriteText>();
		_subSubCrumb = GameObject.FindWithTag("SubSubCrumb").GetComponent<SpriteText>();
		_subCrumbHeader = GameObject.FindWithTag("SubCrumbHeader").GetComponent<SpriteText>();
		_subSubCrumbHeader = GameObject.FindWithTag("SubSubCrumbHeader").GetComponent<SpriteText>();
		_logo = GameObject.FindGameObjectWithTag("Logo");
		_loadingBg = _dataLoadingAnim.GetComponent<AnimateLoader>().LoadingBg;
		// In the Intro scene the logo starts fully transparent, and StartAniRender later makes it
		// opaque.
		if(Application.loadedLevelName == "Intro")
		{
			_logo.renderer.material.SetColor("_Color", new Color (1.0f, 1.0f, 1.0f, 0.0f));
		}
		// A fixed seed gives the same noise on every run.
		Perlin = new Perlin(61833915);
	}

	private void OnDestroy()
	{
		_destroyed = true;
	}

	/// <summary>
	/// Calls are counted. A true call shows the loader only when the count is zero, and a false
	/// call hides it only when the count falls back to zero. After two true calls, the first false
	/// leaves the count at 1 and the loader visible, and the second hides it. An extra false clamps
	/// the count to 0 but still runs the hide steps.
	/// </summary>
	public void DisplayLoadingAnimation(bool value)
	{
		if (value)
		{
			if (_dataLoadingCount == 0)
			{
				// A fade-out still running would switch the loader off when it ends.
				iTween.Stop(_loadingBg);
				StartAniRender();
			}
			++_dataLoadingCount;
		}
		else if (--_dataLoadingCount <= 0)
		{
			if (_dataLoadingCount < 0)
			{
				_dataLoadingCount = 0;
			}
			_dataLoadingAnim.GetComponent<AnimateLoader>().HideSpecialType();
			_dataLoadingAnim.GetComponent<AnimateLoader>().RemoveWiseFish();
			_dataLoadingAnim.GetComponent<AnimateLoader>().ShowDetails(false);
			FadeOutBg();
		}
	}

	/// <summary>
	/// Fades the loader background to transparent over 0.2 seconds, then has iTween call
	/// StopAniRender on this object by name.
	/// </summary>
	private void FadeOutBg()
	{
		Hashtable fadeOutParams = new Hashtable();
		fadeOutParams.Add("alpha", 0.0f);
		fadeOutParams.Add("oncomplete", "StopAniRender");
		fadeOutParams.Add("oncompletetarget", gameObject);
		fadeOutParams.Add ("easetype", iTween.EaseType.easeOutQuad);
		fadeOutParams.Add ("time", 0.2f);
		iTween.FadeTo(_loadingBg, fadeOutParams);
	}

	private void StopAniRender()
	{
		_dataLoadingAnim.UpdateEnabled = false;
		_dataLoadingAnim.RenderEnabled = false;
	}

	private void FadeInBg()
	{
		Hashtable fadeInParams = new Hashtable();
		fadeInParams.Add("alpha", 1.0f);
		fadeInParams.Add("oncomplete", "StartAniRender");
		fadeInParams.Add("oncompletetarget", gameObject);
		fadeInParams.Add ("easetype", iTween.EaseType.easeOutQuad);
		fadeInParams.Add ("time", 0.4f);
		iTween.FadeTo(_loadingBg, fadeInParams);
	}

	/// <summary>
	/// Sets logo and background back to full opacity, because a fade-out leaves the background
	/// alpha at 0. It then turns the loader's update and render back on.
	/// </summary>
	private void StartAniRender()
	{
		_dataLoadingAnim.GetComponent<AnimateLoader>().AddWiseFish();
		_dataLoadingAnim.GetComponent<AnimateLoader>().ShowDetails(true);
		ShowTip();
		ShowSelectionInfo(true);
		_logo.renderer.material.SetColor("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
		_loadingBg.renderer.material.SetColor("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
		_dataLoadingAnim.UpdateEnabled = true;
		_dataLoadingAnim.RenderEnabled = true;
	}
	
	/// <summary>
	/// Expects names shaped digit, dot, digit, such as "3.1". The first digit picks the zone array
	/// for 2 to 4 and falls back to Zone1 otherwise; the second digit indexes that array. If
	/// Zone3[1] is Speed the loader shows special type 0, Disaster shows 1, and anything else hides
	/// it.
	/// </summary>
	private void CheckIfSpecialLevel(string name)
	{
		if(name.Substring(1,1) == ".")
		{
			int zone = int.Parse(name.Substring(0,1));
			int levelIndex = int.Parse(name.Substring(2,1));
			LevelTypes.LevelKinds[] zoneArray;
			switch (zone)
			{
				case 2:
					zoneArray = LevelTypes.Zone2;
					break;
				case 3:
					zoneArray = LevelTypes.Zone3;
					break;
				case 4:
					zoneArray = LevelTypes.Zone4;
					break;
				default:
					zoneArray = LevelTypes.Zone1;
					break;
			}
			int specialType = -1;
			switch (zoneArray[levelIndex])
			{
				case LevelTypes.LevelKinds.Speed:
					specialType = 0;
					break;
				case LevelTypes.LevelKinds.Disaster:
					specialType = 1;
					break;
				default:
					break;
			}
			if(specialType == -1)
			{
				_dataLoadingAnim.GetComponent<AnimateLoader>().HideSpecialType();
			}
			else
			{
				_dataLoadingAnim.GetComponent<AnimateLoader>().ShowSpecialType(specialType);
			}
		}
		else
		{
			_dataLoadingAnim.GetComponent<AnimateLoader>().HideSpecialType();
		}
	}

	/// <summary>
	/// The message is stored before loading starts, so scripts in the new scene can read it through
	/// SceneMessage or MenuDefaults.
	/// </summary>
	public void				LoadScene(string name, object message)
	{
		CheckIfSpecialLevel(name);
		_sceneMessage = message;
		StartCoroutine(LoadSceneAsyncCoroutine(name));
	}
	
	/// <summary>
	/// Raises the loader, waits one second, unloads unused assets, loads the level and waits 0.1
	/// seconds before releasing its hold on the loader.
	/// </summary>
	private IEnumerator LoadSceneAsyncCoroutine(string name)
	{
		fadeInLoadingAni();
		yield return new WaitForSeconds(1.0f);
		yield return Resources.UnloadUnusedAssets();
		yield return Application.LoadLevelAsync(name);
		yield return new WaitForSeconds(0.1f);
		StopDisplayingAni();
	}

	private void fadeInLoadingAni()
	{
		DisplayLoadingAnimation(true);
	}

	/// <summary>
	/// Selection info is hidden only when there is no scene message; otherwise it stays as
	/// StartAniRender left it.
	/// </summary>
	private void StopDisplayingAni()
	{
		DisplayLoadingAnimation(false);
		if(_sceneMessage != null)
		{
			MenuMessage message = (MenuMessage)_sceneMessage;
			if(message == null)
			{
				ShowSelectionInfo(false);
			}
		}
		else
		{
			ShowSelectionInfo(false);
		}
	}
	
	/// <summary>
	/// Draws indices 0 to 20 and retries until the result differs from the previous tip, so no tip
	/// shows twice in a row. Because _lastTip starts at 0, the first draw also avoids 0.
	/// </summary>
	private void ShowTip()
	{
		int tipIndex = _lastTip;
		while (tipIndex == _lastTip)
			tipIndex = Random.Range(0, 21);
		Locale.L tip = NumToEnum<Locale.L>(tipIndex);
		_loadingTips.SetTip(tip);
		_lastTip = tipIndex;
	}
	
	public void ShowSelectionInfo(bool show)
	{
		_selectionInfo.SetActiveRecursively(show);
		if(!show)
		{
			_subCrumb.Text = string.Empty;
			_subSubCrumb.Text = string.Empty;
			_subCrumbHeader.Text = string.Empty;
			_subSubCrumbHeader.Text = string.Empty;
		}
	}
	
	public T NumToEnum<T> (int number)
	{
		return (T) System.Enum.ToObject(typeof(T), number);
	}
}
