// The host's part: the level scenes "Z.L" (zone 1-4, level 0-7). The _GameManager screen holds the
// level (player, HUD, collectibles, creatures) so it all pauses with it; the pause menu and the
// results are screens of their own. The level runs left to right: the player starts at x 0 under
// the water (surface at y 0) and the finish is at x 100.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A level name as FTCore.CheckIfSpecialLevel reads it, e.g. "2.3".</summary>
	static bool IsLevel(string name)
	{
		return name.Length == 3 && name[1] == '.' && name[0] >= '1' && name[0] <= '4' && name[2] >= '0' && name[2] <= '7';
	}

	static void Level(string name)
	{
		int zone = name[0] - '0', level = name[2] - '0';
		LevelTypes.LevelKinds kind = new[] { LevelTypes.Zone1, LevelTypes.Zone2, LevelTypes.Zone3, LevelTypes.Zone4 }[zone - 1][level];
		// on the camera, made before the level's scripts: a level started on its own has its saves then
		Camera.main.gameObject.AddComponent<LoadSaves>();
		// the menus' screens wake before the game screen, the scene's fallback screen, which takes
		// in each root object that has no screen
		FTScreen results = LevelResults();
		GameObject pause = LevelScreen("_InGameMenu");
		GameObject root = Make("_GameManager");
		LevelSettings settings = root.AddComponent<LevelSettings>();
		settings.levelId = (zone - 1) * 8 + level + 1;
		settings.levelType = (GameManager.LevelType)kind;
		settings.nextLevel = name == "4.7" ? "End" : level == 7 ? (zone + 1) + ".0" : zone + "." + (level + 1);
		settings.BgMusic = new AudioClip("Music_Zone" + zone, 120f);
		if (kind == LevelTypes.LevelKinds.Speed)
		{
			// a speed level's thresholds are times: under 15 s keeps gold, under 25 s silver, under 40 s bronze
			settings.goldThreshold = 15;
			settings.silverThreshold = 25;
			settings.bronzeThreshold = 40;
			settings.speedTimeLimit = 60;
		}
		GameManager gm = root.AddComponent<GameManager>();
		gm.makeFallback = true;
		gm.gameCamera = Camera.main.gameObject.AddComponent<GameCamera>();
		gm.player = LevelPlayer(root);
		gm.finishLine = Make("Finish", root, null, "FinishLine").transform;
		gm.finishLine.position = new Vector3(100, 0, 0);
		LevelHud(root, kind == LevelTypes.LevelKinds.Speed);
		if (kind == LevelTypes.LevelKinds.Normal)
		{
			LevelStarsAndHoops(root);
			LevelCreatures(root);
			LevelShoals(root);
		}
		if (kind == LevelTypes.LevelKinds.Disaster) LevelDisaster(root, zone);
		gm.inGameMenu = LevelPause(pause);
		gm.levelComplete = results;
		LevelTipsAndScenery(root, gm.player, name);
	}

	/// <summary>The player: body (Target), mouth (AttackPlayer), star and hoop collectors.</summary>
	static ActorPlayer LevelPlayer(GameObject root)
	{
		GameObject go = Make("Derrick", root, "Player", "Derrick");
		LevelTrigger(go, new Vector3(2, 1, 1));
		Target body = go.AddComponent<Target>();
		body.hitObject = go;
		body.defaultMaterial = go.renderer.sharedMaterial;
		body.hitMaterial = new Material("Derrick_Hit");
		PlayerAudio audio = go.AddComponent<PlayerAudio>();
		audio.NormalBite = new[] { new AudioClip("NormalBite", 0.3f) };
		audio.LongBite = new[] { new AudioClip("LongBite", 0.5f) };
		ActorPlayer player = go.AddComponent<ActorPlayer>();
		player.eyes = Make("Eyes", go, null, "Eyes_Normal");
		player.eyeMaterials = System.Enum.GetNames(typeof(ActorPlayer.EyeStates)).Select(e => new Material("Eyes_" + e)).ToArray();
		LevelTrigger(Make("Mouth", go), new Vector3(3, 2, 1)).gameObject.AddComponent<AttackPlayer>().damage = 1;
		foreach (Collectible.CollectType type in new[] { Collectible.CollectType.Star, Collectible.CollectType.Hoop })
			LevelTrigger(Make(type + "Collector", go), new Vector3(1.5f, 1.5f, 1)).gameObject.AddComponent<CollectPlayer>().CollectibleType = type;
		go.transform.position = new Vector3(0, -5, 0);
		return player;
	}

	static BoxCollider LevelTrigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return box;
	}

	/// <summary>The HUD: score or time, health or time bar, countdown, medal, stars, hoops, messages.</summary>
	static void LevelHud(GameObject root, bool speed)
	{
		GameObject go = Make("HUD", root);
		HudManager hud = go.AddComponent<HudManager>();
		hud.bar = Make("Bar", go, null, "Bar").AddComponent<UIProgressBar>();
		hud.bar.width = 1050;
		hud.barEffects = Make("BarEffects", go);
		hud.barGainEffect = Template("BarGain", "BarGain");
		hud.barLoseEffect = Template("BarLose", "BarLose");
		hud.numericObject = hud.hudScore = Make("Score", go);
		hud.numeric = Text("ScoreText", hud.numericObject);
		hud.numberObject = Make("CountDown", go, null, "Count_3");
		hud.numberMats = new[] { "Count_Go", "Count_1", "Count_2", "Count_3" }.Select(m => new Material(m)).ToArray();
		hud.medalObject = Make("Medal", go, null, "Medal_None");
		hud.medalMaterials = new[] { "Medal_None", "Medal_Bronze", "Medal_Silver", "Medal_Gold" }.Select(m => new Material(m)).ToArray();
		hud.medalMaterials[0].color = hud.medalObject.renderer.sharedMaterial.color = Color.clear;
		hud.medalColors = new[] { Color.black, new Color(0.8f, 0.5f, 0.2f, 1), Color.grey, Color.yellow };
		if (speed)
			hud.speedMedals = new[] { "NoMedal", "BronzeMarker", "SilverMarker", "GoldMarker" }.Select(m => Make(m, go, null, m)).ToArray();
		hud.starsObject = Make("Stars", go, null, "StarIcon");
		hud.numericStarsObject = Make("StarsCount", hud.starsObject);
		hud.numericStars = Text("StarsText", hud.numericStarsObject);
		hud.hoopObject = Make("Hoops", go, null, "HoopIcon");
		hud.numericHoops = Text("HoopsText", hud.hoopObject);
		hud.hudComboMsg = Make("ComboMsg", go);
		hud.comboMessage = Text("ComboText", hud.hudComboMsg);
		hud.multiplierObject = Make("Multiplier", go);
		hud.multiplierMessage = Text("MultiplierText", hud.multiplierObject);
		hud.hudAlertMsg = Make("AlertMsg", go);
		hud.alertMessage = Text("AlertText", hud.hudAlertMsg);
		hud.lowColor = Color.yellow;
		hud.criticalColor = Color.red;
		hud.starColor = Color.yellow;
		hud.hoopColor = Color.cyan;
		hud.starsObject.active = hud.hoopObject.active = !speed;
	}

	/// <summary>The level's stars on a path along the player's way and its hoops, from the level's counts.</summary>
	static void LevelStarsAndHoops(GameObject root)
	{
		LevelSettings settings = root.GetComponent<LevelSettings>();
		int index = settings.levelId - 1;
		int stars = new[] { LevelCollectibles.Zone1Stars, LevelCollectibles.Zone2Stars, LevelCollectibles.Zone3Stars, LevelCollectibles.Zone4Stars }[index / 8][index % 8];
		int hoops = new[] { LevelCollectibles.Zone1Hoops, LevelCollectibles.Zone2Hoops, LevelCollectibles.Zone3Hoops, LevelCollectibles.Zone4Hoops }[index / 8][index % 8];

		GameObject path = Make("StarPath", root);
		path.AddComponent<CRPath>().knots = new[] { new Vector3(5, -5, 0), new Vector3(10, -5, 0), new Vector3(60, -5, 0), new Vector3(65, -5, 0) };
		CollectiblePath starPath = path.AddComponent<CollectiblePath>();
		starPath.Type = Collectible.CollectType.Star;
		starPath.NumberOfCollectibles = stars;
		// stars are many: they have no art, the HUD counts them
		starPath.CollectibleObj = LevelCollectible("Star", null, Collectible.CollectType.Star, 10);
		starPath.CollectibleObjCollected = LevelCollectible("StarCollected", null, Collectible.CollectType.Star, 0);

		// the first hoop is on the stars' way, the others deeper down
		for (int i = 1; i <= hoops; i++)
		{
			CollectibleSingle single = Make("Hoop" + i, root).AddComponent<CollectibleSingle>();
			single.transform.position = new Vector3(10 + 15 * i, i == 1 ? -5 : -12, 0);
			single.Type = Collectible.CollectType.Hoop;
			single.CollectibleId = i;
			single.CollectibleObj = LevelCollectible("Hoop", "Hoop", Collectible.CollectType.Hoop, 50);
			single.CollectibleObjCollected = LevelCollectible("HoopCollected", "HoopGhost", Collectible.CollectType.Hoop, 0);
		}
	}

	/// <summary>A collectible prefab: an actor worth points (none when shown collected).</summary>
	static GameObject LevelCollectible(string name, string art, Collectible.CollectType type, int points)
	{
		GameObject go = Template(name, art);
		go.AddComponent<Actor>();
		Collectible collectible = go.AddComponent<Collectible>();
		collectible.CollectibleType = type;
		collectible.HealthBoost = type == Collectible.CollectType.Hoop ? 5 : 1;
		collectible.ShouldRotate = type == Collectible.CollectType.Star;
		LevelTrigger(go, type == Collectible.CollectType.Hoop ? new Vector3(1, 3, 1) : Vector3.one);
		if (points > 0)
			go.AddComponent<StatsMessage>().points = points;
		return go;
	}

	/// <summary>A fish to eat on the player's way, a stinging jellyfish beyond it, and three creatures deeper down.</summary>
	static void LevelCreatures(GameObject root)
	{
		GameObject fish = Make("Sardine", root, null, "Sardine");
		fish.transform.position = new Vector3(15, -5, 0);
		fish.AddComponent<Actor>();
		LevelTrigger(fish, Vector3.one);
		Target target = fish.AddComponent<Target>();
		target.hitObject = fish;
		target.defaultMaterial = fish.renderer.sharedMaterial;
		target.hitMaterial = new Material("Sardine_Hit");
		StatsMessage stats = fish.AddComponent<StatsMessage>();
		stats.points = 100;
		stats.nutrition = 20;

		GameObject jelly = Make("Jellyfish", root, null, "Jellyfish");
		jelly.transform.position = new Vector3(35, -5, 0);
		LevelTrigger(jelly, Vector3.one);
		jelly.AddComponent<AttackScenery>().damage = 20;

		// deeper down: a barracuda that bites the fish, a grouper that takes two bites, and a
		// pufferfish that only a dash kills (other bites sting the biter)
		LevelCreature(root, "Barracuda", 10).AddComponent<AttackEnemy>().damage = 20;
		GameObject grouper = LevelCreature(root, "Grouper", 20);
		Target tough = grouper.AddComponent<Target>();
		tough.maxHealth = 2;
		tough.hitObject = grouper;
		tough.defaultMaterial = grouper.renderer.sharedMaterial;
		tough.hitMaterial = new Material("Grouper_Hit");
		Target puffer = LevelCreature(root, "Pufferfish", 30).AddComponent<Target>();
		puffer.susceptibleTo = Attack.AttackTypes.PlayerDashDeath;
		puffer.reflectedDamage = 10;
		puffer.hitObject = puffer.gameObject;
	}

	/// <summary>A creature at y -20, below the fish's way.</summary>
	static GameObject LevelCreature(GameObject root, string name, float x)
	{
		GameObject go = Make(name, root, null, name);
		go.transform.position = new Vector3(x, -20, 0);
		go.AddComponent<Actor>();
		LevelTrigger(go, Vector3.one);
		return go;
	}

	/// <summary>A screen pushed when needed (registered hidden).</summary>
	static GameObject LevelScreen(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<FTScreen>().selfRegister = FTScreen.SelfRegister.Add;
		return go;
	}

	/// <summary>The pause menu, which stops the game screen beneath it; the game-over variant hides
	/// Resume and shows its own background. The menu wakes after the game screen it reads.</summary>
	static FTScreen LevelPause(GameObject go)
	{
		go.GetComponent<FTScreen>().allowEnable = false;
		InGameMenu menu = Make("Menu", go).AddComponent<InGameMenu>();
		menu.Background = Make("Background", go, null, "PauseBg");
		menu.BackgroundGameOver = Make("BackgroundGameOver", go, null, "GameOverBg");
		menu.MenuButtons = new[] { Button("Resume", go, Locale.L.BTN_RESUME), Button("Restart", go, Locale.L.BTN_RESTART),
			Button("HowToPlay", go, Locale.L.BTN_HOWTOPLAY), Button("Exit", go, Locale.L.BTN_EXIT) };
		menu.MenuButtonsGameOver = menu.MenuButtons.Skip(1).ToArray();
		menu.ResumeButton = menu.MenuButtons[0].gameObject;
		menu.Instructions = Make("Instructions", go);
		menu.InstructionsPCController = Make("ControlsController", go, null, "ControlsController");
		menu.InstructionsPCKeys = Make("ControlsKeys", go, null, "ControlsKeys");
		menu.InstructionsPCMouse = Make("ControlsMouse", go, null, "ControlsMouse");
		// each controls page closes with its Close prompt
		foreach (GameObject page in new[] { menu.InstructionsPCController, menu.InstructionsPCKeys, menu.InstructionsPCMouse })
		{
			ClosePrompt close = Make("ClosePrompt", page).AddComponent<ClosePrompt>();
			close.CloseHolder = Make("CloseHolder", close.gameObject);
			close.CloseText = Text("CloseText", close.CloseHolder);
			close.CloseBg = Make("CloseBg", close.CloseHolder, null, "PromptBg");
		}
		return go.GetComponent<FTScreen>();
	}

	/// <summary>The results: score or time, stars, hoops, medal, messages, Continue and Restart.</summary>
	static FTScreen LevelResults()
	{
		GameObject go = LevelScreen("_LevelComplete");
		go.AddComponent<UIPanel>();
		LevelComplete results = go.AddComponent<LevelComplete>();
		results.scoreFieldLabel = Text("ScoreLabel", go);
		results.scoreField = Text("Score", go);
		results.collectiblesBg = Make("CollectiblesBg", go, null, "CollectiblesBg");
		results.starsObject = Make("Stars", go, null, "StarIcon");
		results.starsField = Text("StarsText", results.starsObject);
		results.hoopsObject = Make("Hoops", go, null, "HoopIcon");
		results.hoopsField = Text("HoopsText", results.hoopsObject);
		results.medalSprite = Make("Medal", go, null, "Medal").AddComponent<SimpleSprite>();
		results.bronzeMedal = new Material("Medal_Bronze");
		results.silverMedal = new Material("Medal_Silver");
		results.goldMedal = new Material("Medal_Gold");
		results.highScoreBackground = Make("HighScore", go, null, "HighScoreBg");
		results.highScoreMsgField = Text("HighScoreText", results.highScoreBackground);
		results.zoneUnlockBackground = Make("ZoneUnlock", go, null, "ZoneUnlockBg");
		results.zoneUnlockMsgField = Text("ZoneUnlockText", results.zoneUnlockBackground);
		results.zoneUnlockPadlock = Make("Padlock", go, null, "Padlock");
		results.perfectStarsBackground = Make("PerfectStars", go, null, "PerfectBg");
		results.perfectStarsMsgField = Text("PerfectStarsText", results.perfectStarsBackground);
		results.perfectHoopsBackground = Make("PerfectHoops", go, null, "PerfectBg");
		results.perfectHoopsMsgField = Text("PerfectHoopsText", results.perfectHoopsBackground);
		results.MenuButtons = new[] { Button("Continue", go, Locale.L.BTN_CONTINUE), Button("Restart", go, Locale.L.BTN_RESTART) };
		results.HighScoreSounds = Enumerable.Range(1, 4).Select(z => new AudioClip("HighScore_Zone" + z, 2f)).ToArray();
		results.ZoneUnlockSounds = Enumerable.Range(1, 4).Select(z => new AudioClip("ZoneUnlock_Zone" + z, 2f)).ToArray();
		return go.GetComponent<FTScreen>();
	}
}
