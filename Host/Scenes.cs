// The host's part: builds the scenes the game loads (the engine's scene files are not here). Each
// scene holds the objects and components the game's scripts look up or bind; art is a blank
// placeholder material named after what it shows; Wiring fills every script field left unset.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The system prefab, made on the first SystemTemplate call and returned as the same object on
	/// every later call.
	/// </summary>
	static GameObject _system;

	public static bool Build(string name)
	{
		// A name the level check accepts gets a closure that passes the name on to Level; any
		// other unknown name maps to null.
		Action build = name switch
		{
			"Intro" => Intro,
			"End" => End,
			"MainMenu" => MainMenu,
			_ when IsLevel(name) => () => Level(name),
			_ => null,
		};
		// An unknown scene name leaves the scene untouched and reports false.
		if (build == null)
			return false;
		// A snapshot of the objects that exist before building, so that only this build's objects
		// are wired and objects already present stay as they are.
		var before = new HashSet<GameObject>(Engine.SceneObjects);
		// The launcher is made before the scene's own objects, and its systemObject is the shared
		// system prefab.
		Make("FTLauncher", null, "FTLauncher").AddComponent<FTLaunchSettings>().systemObject = SystemTemplate();
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		build();
		// Only new top-level objects are passed to Wire, which walks all of their children. ToList
		// takes the set first, since Wire makes new objects while it runs.
		foreach (GameObject go in Engine.SceneObjects.Where(g => g.transform.parent == null && !before.Contains(g)).ToList())
			Wiring.Wire(go);
		return true;
	}

	/// <summary>A new object under parent; with art, a placeholder material of that name.</summary>
	static GameObject Make(string name, GameObject parent = null, string tag = null, string art = null)
	{
		GameObject go = new GameObject(name);
		// Parent, tag and art are each optional; a null leaves that part unset.
		if (parent != null)
			go.transform.parent = parent.transform;
		if (tag != null)
			go.tag = tag;
		// With art, e.g. Make("Bg", b, null, "ButtonBg"), the object gets a MeshRenderer whose
		// material is a new "ButtonBg" material.
		if (art != null)
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material(art);
		return go;
	}

	/// <summary>A prefab: outside the scene until instantiated.</summary>
	static GameObject Template(string name, string art = null)
	{
		// The template gets no parent here.
		GameObject go = Engine.CreateTemplate(name);
		if (art != null)
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material(art);
		return go;
	}

	static SpriteText Text(string name, GameObject parent, string tag = null)
	{
		GameObject go = Make(name, parent, tag);
		// Every text carries a MeshRenderer with a new "Font" material, added before the
		// SpriteText.
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material("Font");
		return go.AddComponent<SpriteText>();
	}

	/// <summary>The persistent system object FTCore.Initialise instantiates.</summary>
	static GameObject SystemTemplate()
	{
		if (_system != null)
			return _system;
		GameObject sys = _system = Engine.CreateTemplate("System");
		// FTCore's inputManager is the InputManager on the same system object.
		sys.AddComponent<FTCore>().inputManager = sys.AddComponent<InputManager>();
		sys.AddComponent<FTScreenManager>();
		sys.AddComponent<StatsManager>().FloppyFish = Make("FloppyFish", sys, null, "FloppyFish_0");
		// The three floppy fish frames, numbered 0 to 2, match the ones the Floppy helper builds.
		sys.GetComponent<StatsManager>().FloppyFish.AddComponent<TextureTickerUI>().materials = new[] { new Material("FloppyFish_0"), new Material("FloppyFish_1"), new Material("FloppyFish_2") };
		sys.AddComponent<TrophyManager>();
		Make("AudioManager", sys, "AudioManager").AddComponent<FTAudioManager>();
		GameObject uiCamera = Make("UICamera", sys, "UICamera");
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<AntialiasingAsPostEffect>();

		GameObject loading = Make("LoadingAnimation", sys, "LoadingAnimation");
		loading.AddComponent<FTObject>();
		AnimateLoader loader = loading.AddComponent<AnimateLoader>();
		loader.LoadingBg = Make("LoadingBg", loading, null, "LoadingBg");
		loader.loadingTitle = Text("LoadingTitle", loading);
		loader.LoadingTxtHolder = loader.loadingTitle.gameObject;
		loader.FishName = Make("FishName", loading);
		loader.fishName = Text("FishNameText", loader.FishName);
		loader.fishDescriptions = new[] { "CLOWNFISH", "PUFFERFISH", "SEAHORSE" };
		// fishPrefabs runs parallel to fishDescriptions: index 0 is "WiseFish_CLOWNFISH", and so
		// on.
		loader.fishPrefabs = loader.fishDescriptions.Select(d => Template("WiseFish_" + d, "WiseFish_" + d)).ToArray();
		loader.SpecialLevelType = Make("SpecialLevelType", loading, null, "SpecialLevelType");
		// The renderer is the MeshRenderer that Make added for the "SpecialLevelType" art.
		loader.SpecialLevelTypeRend = loader.SpecialLevelType.renderer;
		// Index 0 is the speed-level material and index 1 the disaster-level material.
		loader.SpecialMaterials = new[] { new Material("SpeedLevel"), new Material("DisasterLevel") };
		GameObject tips = loader.Tips = Make("Tips", loading, "Tips");
		tips.AddComponent<LoadingTips>().ItemText = Text("TipText", tips);

		GameObject info = Make("SelectionInfo", sys, "SelectionInfo");
		foreach (string crumb in new[] { "SubCrumb", "SubSubCrumb", "SubCrumbHeader", "SubSubCrumbHeader" })
			Text(crumb, info, crumb);
		Make("Vignette", sys, "Vignette", "Vignette");
		Make("Logo", sys, "Logo", "Logo");
		// Wired once, when the prefab is first made; later calls return the cached object, already
		// wired.
		Wiring.Wire(sys);
		return sys;
	}

	/// <summary>The splash sequence: one FTScreen holding SplashScreens and its splashes.</summary>
	static SplashScreens Splashes(string screen)
	{
		GameObject root = Make(screen);
		root.AddComponent<FTScreen>();
		FTTransition fade = root.AddComponent<FTTransition>();
		fade.transitionOut = FTTransition.TransitionType.Fade;
		fade.timeOut = 0.5f;
		// The white cover is made hidden.
		fade.transitionCover = Hidden(Make("TransitionCover", root, null, "White"));
		SplashScreens splash = root.AddComponent<SplashScreens>();
		// The intro and the end both hand over to "MainMenu".
		splash.nextScene = "MainMenu";
		splash.movieFade = Make("MovieFade", root, null, "MovieFade").AddComponent<MovieFade>();
		splash.SkipPrompt = Prompts("SkipPrompt", root);
		splash.BindChoice = Make("BindChoice", root);
		// BindChoice is deactivated with the active property, which sets only this object's own
		// state.
		splash.BindChoice.active = false;
		return splash;
	}

	/// <summary>The button prompts: each holder with its text, background and icons.</summary>
	static ButtonPrompts Prompts(string name, GameObject parent)
	{
		ButtonPrompts prompts = Make(name, parent).AddComponent<ButtonPrompts>();
		GameObject go = prompts.gameObject;
		prompts.SelectHolder = Make("SelectHolder", go);
		prompts.SelectText = Text("SelectText", prompts.SelectHolder);
		prompts.SelectBg = Make("SelectBg", prompts.SelectHolder, null, "PromptBg");
		// The select holder has its text, background, and a big "ButtonA" icon with a small
		// "KeyEnter" icon; the back holder mirrors it with "ButtonB" and "KeyEscape".
		prompts.GoIconBig = Make("GoIconBig", prompts.SelectHolder, null, "ButtonA");
		prompts.GoIconSmall = Make("GoIconSmall", prompts.SelectHolder, null, "KeyEnter");
		prompts.BackHolder = Make("BackHolder", go);
		prompts.BackText = Text("BackText", prompts.BackHolder);
		prompts.BackBg = Make("BackBg", prompts.BackHolder, null, "PromptBg");
		prompts.BackIconBig = Make("BackIconBig", prompts.BackHolder, null, "ButtonB");
		prompts.BackIconSmall = Make("BackIconSmall", prompts.BackHolder, null, "KeyEscape");
		prompts.SkipHolder = Make("SkipHolder", go);
		prompts.SkipText = Text("SkipText", prompts.SkipHolder);
		prompts.SkipBg = Make("SkipBg", prompts.SkipHolder, null, "PromptBg");
		// The choose and quit holders get only their art; MenuPrompts adds the quit text later.
		prompts.ChooseHolder = Make("ChooseHolder", go, null, "PromptChoose");
		prompts.QuitHolder = Make("QuitHolder", go, null, "PromptQuit");
		// saved hidden, as a scene holds them: a state shows the holders it needs
		foreach (GameObject holder in new[] { prompts.SelectHolder, prompts.BackHolder, prompts.SkipHolder, prompts.ChooseHolder, prompts.QuitHolder })
			Hidden(holder);
		return prompts;
	}

	/// <summary>A movie splash that shows its subtitles at the given times.</summary>
	static GameObject Movie(string name, GameObject parent, float duration, Locale.L first, Locale.L last, float[] timingsIn, float[] timingsOut)
	{
		GameObject movie = Make(name, parent, null, name);
		DerrickAni ani = movie.AddComponent<DerrickAni>();
		// The movie texture and its audio clip share the same duration.
		ani.movTexture = new MovieTexture(name, duration) { audioClip = new AudioClip(name + "Audio", duration) };
		ani.movSource = movie.AddComponent<AudioSource>();
		SubtitleManager subs = movie.AddComponent<SubtitleManager>();
		subs.SubText = Text("Subtitle", movie);
		// The subtitle list runs from first's value for last - first + 1 entries, so the enum
		// entries in between must be consecutive; SUB_INTRO_1 to SUB_INTRO_21 gives 21.
		subs.SubTitles = Enumerable.Range((int)first, last - first + 1).Select(i => (Locale.L)i).ToArray();
		subs.TimingsIn = timingsIn;
		subs.TimingsOut = timingsOut;
		return movie;
	}

	static void Intro()
	{
		SplashScreens splash = Splashes("_Intro");
		// The deep link set from the command line passes through the intro to the menu.
		splash.menuDeepLink = DeepLink;
		GameObject root = splash.gameObject;
		GameObject controller = Make("ControllerNotice", root);
		ControllerNotification notice = controller.AddComponent<ControllerNotification>();
		notice.controllerTitle = Text("Title", controller);
		notice.controllerTip = Text("Tip", controller);
		notice.controllerTipTwo = Text("TipTwo", controller);
		GameObject save = Make("SaveNotice", root);
		SaveNotification saving = save.AddComponent<SaveNotification>();
		saving.savingTitle = Text("Title", save);
		saving.saveTip = Text("Tip", save);
		saving.floppyFish = Floppy(save);
		// Both arrays hold 21 times, one per subtitle entry, and each in-time is below its
		// out-time at the same index (8.0 and 9.0 for the first).
		float[] timingsIn = { 8.0f, 9.5f, 10.6f, 12.5f, 14.7f, 16.0f, 18.5f, 20.5f, 21.7f, 23.7f, 28.0f, 31.0f, 34.0f, 37.0f, 39.0f, 40.5f, 43.5f, 45.5f, 48.0f, 50.2f, 53.0f };
		float[] timingsOut = { 9.0f, 10.5f, 11.6f, 14.5f, 15.7f, 17.5f, 20.0f, 21.5f, 23.3f, 27.0f, 30.0f, 32.0f, 35.0f, 38.0f, 40.0f, 42.5f, 44.5f, 47.5f, 50.0f, 52.5f, 55.0f };
		splash.splashes = new[] { Make("LogoSplash", root, null, "StudioLogo"), controller, save,
			Movie("IntroMovie", root, 57f, Locale.L.SUB_INTRO_1, Locale.L.SUB_INTRO_21, timingsIn, timingsOut) };
		// splashTimes runs parallel to splashes: logo 3, controller notice 6, save notice 0, and
		// 57 for the movie, equal to its duration.
		splash.splashTimes = new[] { 3f, 6f, 0f, 57f };
	}

	static void End()
	{
		SplashScreens splash = Splashes("_End");
		// The end's root carries LoadSaves, so the stats load here as they do in the menu.
		splash.gameObject.AddComponent<LoadSaves>();
		splash.menuDeepLink = "Credits";
		float[] timingsIn = { 2f, 5f, 8f, 11f, 14f, 17f, 20f, 23f, 26f, 29f, 32f };
		float[] timingsOut = { 4.5f, 7.5f, 10.5f, 13.5f, 16.5f, 19.5f, 22.5f, 25.5f, 28.5f, 31.5f, 34.5f };
		// One movie of 36 seconds, with 11 subtitle entries matching the 11 in-times and 11
		// out-times, and a splash time of 36.
		splash.splashes = new[] { Movie("EndMovie", splash.gameObject, 36f, Locale.L.SUB_END_1, Locale.L.SUB_END_11, timingsIn, timingsOut) };
		splash.splashTimes = new[] { 36f };
	}
}
