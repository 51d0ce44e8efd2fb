// The host's part: the level's in-game tip and its hints, and the level's moving parts: the water
// surface with the grime emitter held under it, animated weed, the sun that follows the player and
// winks when it jumps out, and the bubbles that track the player; the floppy fish shown while saving.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] TipKinds = System.Enum.GetNames(typeof(InGameTip.TipType));

	static void LevelTipsAndScenery(GameObject root, ActorPlayer player, string name)
	{
		LevelTip(root);
		// the first level teaches the moves: under water on the way, the jump above the water
		if (name == "1.0")
		{
			LevelTipHint(root, InGameTip.TipType.Swim, 3, -15, 30);
			LevelTipHint(root, InGameTip.TipType.Attack, 10, -15, 30);
			LevelTipHint(root, InGameTip.TipType.SwimFast, 25, -15, 30);
			LevelTipHint(root, InGameTip.TipType.DashAttack, 45, -15, 30);
			LevelTipHint(root, InGameTip.TipType.MidAirJump, 60, 4, 6);
		}

		GameObject water = Make("Water Surface", root, "WaterSurface");
		water.transform.position = new Vector3(50, 0, 8);
		BoxCollider box = LevelTrigger(water, new Vector3(128, 1, 32));
		box.center = new Vector3(0, -0.5f, 16);
		WaterSurface surface = water.AddComponent<WaterSurface>();
		surface.planeMaterial = new Material("WaterWaves");
		surface.surfaceMaterial = new Material("WaterDistant");
		surface.layerCount = 3;

		WaterSurfaceTransition grime = Camera.main.gameObject.AddComponent<WaterSurfaceTransition>();
		grime.waterGrimeEmitter = Make("WaterGrime", root);
		grime.waterGrimeEmitter.AddComponent<ParticleEmitter>();
		grime.waterGrimeEmitterEllipsoidSize = 8;

		GameObject weed = Make("Weed", root, null, "Weed_0");
		weed.transform.position = new Vector3(30, -14, 2);
		Ticker(weed, 0.33f, "Weed_0", "Weed_1", "Weed_2");
		weed.AddComponent<RenderQueue>();

		GameObject sun = Make("Sun", root, null, "Sun");
		sun.transform.position = new Vector3(0, 15, 40);
		TextureTicker wink = Ticker(sun, 0.2f, "Sun_Blink", "Sun_Wink", "Sun");
		wink.noAutoPlay = true;
		wink.loopAni = false;
		TrackRelativeTo track = sun.AddComponent<TrackRelativeTo>();
		track.target = player.gameObject;
		track.offsetX = 5;

		Make("Bubbles", root, null, "Bubbles").AddComponent<TrackRotation>().RotationToTrack = player.transform;
	}

	/// <summary>The tip: a screen of its own in the game screen, a text and a picture for each move and way of playing.</summary>
	static void LevelTip(GameObject root)
	{
		GameObject go = Make("Tip", root);
		go.AddComponent<FTScreen>().selfRegister = FTScreen.SelfRegister.Add;
		go.AddComponent<UIPanel>();
		InGameTip tip = go.AddComponent<InGameTip>();
		tip.TipText = Text("TipText", go);
		tip.TipImage = Make("TipImage", go, null, "Tip");
		tip.TipMaterials = TipKinds.Select(k => new Material("Tip_" + k)).ToArray();
		tip.TipMaterialsPC1 = TipKinds.Select(k => new Material("Tip_" + k + "_Controller")).ToArray();
		tip.TipMaterialsPC2 = TipKinds.Select(k => new Material("Tip_" + k + "_Mouse")).ToArray();
		tip.TipMaterialsPC3 = TipKinds.Select(k => new Material("Tip_" + k + "_Keys")).ToArray();
		tip.TickMaterial = new Material("Tick");
	}

	/// <summary>A tall trigger across the player's way at x (height h around y) that shows a tip.</summary>
	static void LevelTipHint(GameObject root, InGameTip.TipType kind, float x, float y, float h)
	{
		GameObject go = Make("TipHint_" + kind, root);
		go.transform.position = new Vector3(x, y, 0);
		LevelTrigger(go, new Vector3(4, h, 4));
		go.AddComponent<GameTipHint>().tipType = kind;
	}

	/// <summary>The floppy fish shown while saving: a frame animation.</summary>
	static GameObject Floppy(GameObject parent)
	{
		GameObject go = Make("FloppyFish", parent, null, "FloppyFish_0");
		go.AddComponent<TextureTickerUI>().materials = Enumerable.Range(0, 3).Select(i => new Material("FloppyFish_" + i)).ToArray();
		return go;
	}

	static TextureTicker Ticker(GameObject go, float interval, params string[] frames)
	{
		TextureTicker ticker = go.AddComponent<TextureTicker>();
		ticker.materials = frames.Select(f => new Material(f)).ToArray();
		ticker.changeInterval = interval;
		return ticker;
	}
}
