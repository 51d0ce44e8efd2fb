// The host's part: the main menu scene (menu items, globe, high scores, settings, credits).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A level the intro's deep link opens the menu on (--deeplink), e.g. "2.1".</summary>
	public static string DeepLink;

	/// <summary>
	/// The four menu items in order; index i names the item object and its button, places the item
	/// on x, and picks the label at the same index in MenuLabels, so the two arrays must keep the
	/// same length and order (Play is 0 and carries the globe, Scores 1, Settings 2, Credits 3).
	/// </summary>
	static readonly string[] MenuNames = { "Play", "Scores", "Settings", "Credits" };
	/// <summary>
	/// Paired with MenuNames by index; the button loop reads both arrays for i from 0 to 3.
	/// </summary>
	static readonly Locale.L[] MenuLabels = { Locale.L.MENU_PLAY, Locale.L.MENU_SCORES, Locale.L.MENU_SETTINGS, Locale.L.MENU_CREDITS };

	/// <summary>The menu screen: four items along x, each with its button, and the sections in them.</summary>
	static void MainMenu()
	{
		// The system object is made first, so that the saves are loaded before the menu's first frame.
		FTCore.Initialise();
		// root has no parent, so after MainMenu returns, Build finds it among the new top-level
		// objects and wires every script below it.
		GameObject root = Make("_MainMenu");
		// In Awake, LoadSaves loads the stats only if the system's StatsManager has not loaded
		// them yet, which covers opening the menu without the intro.
		root.AddComponent<LoadSaves>();
		root.AddComponent<FTScreen>();
		// The Select index is unused; each name gets one empty child of root, e.g. "PlayItem" and
		// "ScoresItem", and items[0..3] are passed to the globe, high scores, settings and credits
		// builders below.
		GameObject[] items = MenuNames.Select((name, i) => Make(name + "Item", root)).ToArray();
		// One effects source is shared: the globe and the menu manager are both given this same
		// AudioSource.
		AudioSource effects = Make("Effects", root).AddComponent<AudioSource>();
		// The globe starts before the menu, whose Start may jump straight to a level on it.
		GlobeManager globe = Globe(items[0], effects);
		MainMenuManager menu = root.AddComponent<MainMenuManager>();
		// Camera.main finds the "Main Camera" object that Build makes, with the MainCamera tag,
		// before it calls MainMenu.
		menu.MenuCamGo = Camera.main.gameObject;
		menu.AudioManager = Make("AudioManager", root);
		menu.MenuItems = items;
		// The size is fixed at four, as is the loop bound; neither reads MenuNames.Length, so
		// adding an item means changing both.
		menu.MenuButtons = new StandardButton[4];
		for (int i = 0; i < 4; i++)
		{
			// Items sit 2000 units apart on x: Play at 0, Scores at 2000, Settings at 4000,
			// Credits at 6000.
			items[i].transform.position = new Vector3(i * 2000f, 0f, 0f);
			// Each button is a child of its own item, e.g. "ScoresButton" under ScoresItem with
			// the MENU_SCORES label.
			menu.MenuButtons[i] = Button(MenuNames[i] + "Button", items[i], MenuLabels[i]);
		}
		menu.Globe = globe.gameObject;
		menu.AudioEffectSource = effects;
		menu.MusicSource = Make("Music", root).AddComponent<AudioSource>();
		// The second AudioClip argument is a duration, as in Movie, where it equals the movie's
		// length; the music gets 120 and loops, and the one-shot clips below get 1.
		menu.MusicSource.clip = new AudioClip("MenuMusic", 120f);
		menu.MusicSource.loop = true;
		menu.AudioTransition = new[] { new AudioClip("MenuTransition", 1f) };
		menu.AudioWorldScroll = new[] { new AudioClip("WorldScroll", 1f) };
		menu.AudioLevelScroll = new[] { new AudioClip("LevelScroll", 1f) };
		// LevelInfo is tagged "LevelInfo" and hidden with its children; Hidden returns the same
		// object, so it can be assigned in the same line.
		menu.levInfoScreen = Hidden(Make("LevelInfo", root, null, "LevelInfo"));
		menu.buttonPrompts = Prompts("Prompts", root);
		// Prompts leaves every holder hidden; MenuPrompts then gives this menu its quit label and
		// the shared icon materials.
		MenuPrompts(menu.buttonPrompts);
		// Each section is built under its own item: scores under items[1], settings under
		// items[2], and credits and completed stars under items[3].
		menu.highScoresManager = HighScores(items[1]);
		menu.settingsPage = Settings(items[2], menu);
		menu.creditsManager = Make("Credits", items[3]).AddComponent<CreditsManager>();
		// The credits holder is the CreditsManager's own object.
		menu.creditsManager.creditsHolder = menu.creditsManager.gameObject;
		menu.CompletedStars = Hidden(Make("CompletedStars", items[3], null, "CompletedStars"));
		// The chained assignment stores the same ExitGameMenu in menu.ExitMenu and in the local
		// exit.
		ExitGameMenu exit = menu.ExitMenu = Make("ExitGameMenu", root, null, "ExitPanel").AddComponent<ExitGameMenu>();
		exit.ExitGameText = Text("Message", exit.gameObject);
		exit.YesBtn = Button("Yes", exit.gameObject, Locale.L.BTN_YES);
		exit.NoBtn = Button("No", exit.gameObject, Locale.L.BTN_NO);
		// Hidden comes last, after the message and the Yes and No buttons exist, because
		// SetActiveRecursively reaches only the children present when it is called.
		Hidden(exit.gameObject);
	}

	/// <summary>
	/// Deactivates go and every descendant it has now, then returns go so that callers can hide an
	/// object as they make it; children added later keep their own state.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}

	static Material[] Materials(string format, int count)
	{
		// Numbering starts at 1: Materials("Zone{0}", 4) gives Zone1, Zone2, Zone3 and Zone4.
		return Enumerable.Range(1, count).Select(i => new Material(string.Format(format, i))).ToArray();
	}

	/// <summary>A StandardButton: background and label in the given language entry.</summary>
	static StandardButton Button(string name, GameObject parent, Locale.L label)
	{
		StandardButton button = Make(name, parent).AddComponent<StandardButton>();
		button.ButtonVal = label;
		button.ButtonBg = Make("Bg", button.gameObject, null, "ButtonBg");
		// ButtonTextHolder is the label's object, a child of the button.
		button.ButtonText = Text("Label", button.gameObject);
		button.ButtonTextHolder = button.ButtonText.gameObject;
		// The deselected material is the very material the background was made with ("ButtonBg"),
		// held by reference; a new "ButtonBgSelected" material is the other state.
		button.DeSelectedBgMaterial = button.ButtonBg.renderer.sharedMaterial;
		button.SelectedBgMaterial = new Material("ButtonBgSelected");
		return button;
	}

	/// <summary>No skip prompt; the choose prompt shows when SetPrompts asks; the quit prompt's label; the icons' art for controller or keys.</summary>
	static void MenuPrompts(ButtonPrompts prompts)
	{
		Hidden(prompts.SkipHolder);
		Hidden(prompts.ChooseHolder);
		// The quit holder gets a TextExpandableBg labelled PROMPT_QUIT, with its text and
		// background as children.
		TextExpandableBg quit = prompts.QuitHolder.AddComponent<TextExpandableBg>();
		quit.TextVal = Locale.L.PROMPT_QUIT;
		quit.ItemText = Text("QuitText", prompts.QuitHolder);
		quit.TextHolder = quit.ItemText.gameObject;
		quit.TextBg = Make("QuitBg", prompts.QuitHolder, null, "PromptBg");
		PromptMatAssign icons = prompts.gameObject.AddComponent<PromptMatAssign>();
		// One new "PromptGo" material is shared by both go icons and by ActionMaterial, replacing
		// the "ButtonA" and "KeyEnter" materials that Prompts gave the icons; the next line does
		// the same for back.
		icons.ActionMaterial = prompts.GoIconBig.renderer.sharedMaterial = prompts.GoIconSmall.renderer.sharedMaterial = new Material("PromptGo");
		icons.BackMaterial = prompts.BackIconBig.renderer.sharedMaterial = prompts.BackIconSmall.renderer.sharedMaterial = new Material("PromptBack");
		// Each pair is ordered controller art first, then keys.
		icons.GoTextures = new[] { new Texture2D("ButtonA"), new Texture2D("KeyEnter") };
		icons.BackTextures = new[] { new Texture2D("ButtonB"), new Texture2D("KeyEscape") };
	}

	/// <summary>The globe: 4 zones of 8 dots named like the level scenes, padlock, patches, stats panels.</summary>
	static GlobeManager Globe(GameObject item, AudioSource effects)
	{
		GlobeManager globe = Make("Globe", item, null, "Globe").AddComponent<GlobeManager>();
		GameObject go = globe.gameObject;
		// The default material is the "Globe" material that Make put on the globe's renderer.
		globe.defaultMaterial = go.renderer.sharedMaterial;
		globe.zoneMaterials = Materials("Zone{0}", 4);
		globe.zoneSelectedMaterials = Materials("Zone{0}Selected", 4);
		// Three materials for each dot kind, in the order normal, selected, locked.
		globe.dotMaterialsNormal = new[] { new Material("DotNormal"), new Material("DotNormalSelected"), new Material("DotNormalLocked") };
		globe.dotMaterialsSpeed = new[] { new Material("DotSpeed"), new Material("DotSpeedSelected"), new Material("DotSpeedLocked") };
		globe.dotMaterialsDisaster = new[] { new Material("DotDisaster"), new Material("DotDisasterSelected"), new Material("DotDisasterLocked") };
		// kinds[z][l] is read for l from 0 to 7, so each zone array needs at least eight entries.
		LevelTypes.LevelKinds[][] kinds = { LevelTypes.Zone1, LevelTypes.Zone2, LevelTypes.Zone3, LevelTypes.Zone4 };
		GameObject[] holders = new GameObject[4];
		GameObject[][] dots = new GameObject[4][];
		for (int z = 0; z < 4; z++)
		{
			holders[z] = Make("DotsZone" + (z + 1), go);
			// ToArray runs the lambda now, while z still holds this zone; deferred, it would see z
			// after the loop. Names follow zone.level: z 1 and l 3 give "2.3", with the art "Dot"
			// plus that level's kind.
			dots[z] = Enumerable.Range(0, 8).Select(l => Make((z + 1) + "." + l, holders[z], null, "Dot" + kinds[z][l])).ToArray();
			// The holder is hidden after its eight dots exist, so the dots are hidden with it.
			Hidden(holders[z]);
		}
		globe.dotHolderZone1 = holders[0]; globe.dotHolderZone2 = holders[1]; globe.dotHolderZone3 = holders[2]; globe.dotHolderZone4 = holders[3];
		globe.dotsZone1 = dots[0]; globe.dotsZone2 = dots[1]; globe.dotsZone3 = dots[2]; globe.dotsZone4 = dots[3];
		// The padlock is a child of the Play item, not of the globe.
		globe.lockedZonePadlock = Hidden(Make("Padlock", item, null, "Padlock"));
		// Patches are numbered 1 to 4, share the "DisasterPatch" art and start hidden.
		globe.DisasterPatches = Enumerable.Range(1, 4).Select(z => Hidden(Make("DisasterPatch" + z, go, null, "DisasterPatch"))).ToArray();
		globe.levelUnlockedEffect = Template("LevelUnlockedFx", "LevelUnlockedFx");
		globe.zoneUnlockedEffect = Template("ZoneUnlockedFx", "ZoneUnlockedFx");
		globe.AudioEffectSource = effects;

		GameObject level = globe.CollectiblesLevel = Make("LevelStats", item);
		globe.MedalMaterials = new[] { new Material("MedalNone"), new Material("MedalBronze"), new Material("MedalSilver"), new Material("MedalGold") };
		globe.LevelMedal = Make("Medal", level, null, "MedalNone");
		globe.LevelScore = Text("Score", level);
		globe.LevelHoopsObject = Make("HoopsIcon", level, null, "HoopsIcon");
		globe.LevelHoopsGot = Text("HoopsGot", level);
		globe.LevelHoopsTotal = Text("HoopsTotal", level);
		globe.LevelStarsObject = Make("StarsIcon", level, null, "StarsIcon");
		globe.LevelStarsGot = Text("StarsGot", level);
		globe.LevelStarsTotal = Text("StarsTotal", level);
		// Hidden after the medal, score, hoops and stars children are made, so all of them are
		// deactivated.
		Hidden(level);
		GameObject zone = globe.CollectiblesZone = Make("ZoneStats", item, null, "ZoneStatsPanel");
		globe.ZoneHoopsNeeded = Text("HoopsNeeded", zone);
		globe.ZoneStarsNeeded = Text("StarsNeeded", zone);
		Hidden(zone);
		return globe;
	}

	/// <summary>The score board; its rows and zone titles are prefabs it instantiates.</summary>
	static HighScoresManager HighScores(GameObject item)
	{
		HighScoresManager scores = Make("HighScores", item).AddComponent<HighScoresManager>();
		scores.totalsHolder = scores.gameObject;
		LocaleText title = Make("Title", item).AddComponent<LocaleText>();
		title.TextVal = Locale.L.MENU_SCORES;
		title.ItemText = Text("Text", title.gameObject);
		// The three row kinds are prefabs; only their GameObjects are stored.
		scores.scoreNormal = Row<LevelScoreNormal>("ScoreNormal").gameObject;
		scores.scoreSpeed = Row<LevelScoreSpeed>("ScoreSpeed").gameObject;
		scores.scoreDisaster = Row<LevelScoreDisaster>("ScoreDisaster").gameObject;
		// The art "ZoneTitleBg1" makes the prefab's renderer start on the first of the four
		// background materials set below.
		HighScoreZoneTitle zoneTitle = Row<HighScoreZoneTitle>("ZoneTitle", "ZoneTitleBg1");
		zoneTitle.bgRenderer = zoneTitle.renderer;
		zoneTitle.bgMaterial = Materials("ZoneTitleBg{0}", 4);
		zoneTitle.headerMaterial = Materials("ZoneTitleFont{0}", 4);
		scores.zoneTitle = zoneTitle.gameObject;
		return scores;
	}

	/// <summary>
	/// Makes a prefab, adds T and wires it at once, so the prefab's unset fields are filled before
	/// anything instantiates it.
	/// </summary>
	static T Row<T>(string name, string art = null) where T : MonoBehaviour
	{
		GameObject row = Template(name, art);
		T script = row.AddComponent<T>();
		Wiring.Wire(row);
		return script;
	}

	/// <summary>The settings page: music and effects rows with sliders, the mouse/keys toggle row.</summary>
	static SettingsPage Settings(GameObject item, MainMenuManager menu)
	{
		SettingsPage settings = Make("Settings", item).AddComponent<SettingsPage>();
		settings.settingsHolder = settings.gameObject;
		settings._mainMenuManager = menu;
		// Rows in order: 0 music, 1 effects, 2 controls; the fields below index into this array.
		GameObject[] rows = settings.controlHolders = new[] { "MusicRow", "EffectsRow", "ControlsRow" }.Select(r => Make(r, settings.gameObject)).ToArray();
		settings.musicLabel = Text("Label", rows[0]);
		settings.sfxLabel = Text("Label", rows[1]);
		settings.musicLabelBg = Make("LabelBg", rows[0], null, "LabelBg");
		settings.sfxLabelBg = Make("LabelBg", rows[1], null, "LabelBg");
		// Titles and TitleBgs run parallel by row: the first two reuse the label objects, and the
		// controls row gets its own.
		settings.Titles = new[] { settings.musicLabel.gameObject, settings.sfxLabel.gameObject, Make("Title", rows[2], null, "ControlsTitle") };
		settings.TitleBgs = new[] { settings.musicLabelBg, settings.sfxLabelBg, Make("TitleBg", rows[2], null, "LabelBg") };
		// Take(2) gives sliders only to the music and effects rows, so sliderControls[0] and [1]
		// line up with the two material arrays below.
		settings.sliderControls = rows.Take(2).Select(r => Make("Slider", r, null, "Slider").AddComponent<UISlider>()).ToArray();
		foreach (UISlider slider in settings.sliderControls)
			Make("Knob", slider.gameObject, null, "Slider");
		settings.sliderOffMaterials = new[] { new Material("MusicSliderOff"), new Material("EffectsSliderOff") };
		settings.sliderOnMaterials = new[] { new Material("MusicSliderOn"), new Material("EffectsSliderOn") };
		settings.ControlsMouseToggle = Make("MouseToggle", rows[2], null, "MouseToggle").AddComponent<UIStateToggleBtn>();
		settings.ControlsKeysToggle = Make("KeysToggle", rows[2], null, "KeysToggle").AddComponent<UIStateToggleBtn>();
		return settings;
	}
}

/// <summary>Started on its own (--scene MainMenu, End or a level), a scene loads the saves as the intro's
/// save notice would, at once, before the scripts made after it wake.</summary>
class LoadSaves : MonoBehaviour
{
	void Awake()
	{
		// Reads the flag on the StatsManager of FTCore's instance; when the stats are already
		// loaded, nothing is done.
		if (!FTCore.Instance.GetComponent<StatsManager>().HaveLoadedStats)
		{
			StatsManager.Instance.SetupStats();
			// LateUpdate is called here directly, so that work runs during Awake and does not wait
			// for the engine's next frame.
			StatsManager.Instance.LateUpdate();
		}
	}
}
