// The host's part: the disaster level of each zone (level 4). The sea floor is at y 0 and the
// surface at y 40; the player starts left of a mine fish, pushes it with its body and it goes off
// when its counter runs out. Zone 2's (its message is "REACTED!") is the NuclearComplex: three
// stations in a row along the floor, bombed in order, the last the reactor. The others are
// ContainerDisasters: the mine must go off inside the container (35 < x < 65, 16 < y < 36).
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void LevelDisaster(GameObject root, int zone)
	{
		GameManager gm = root.GetComponent<GameManager>();
		gm.player.waterLevel = 40;
		// NuclearComplex knocks the player back through its rigidbody
		Rigidbody body = gm.player.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 2;
		HudManager hud = root.GetComponentInChildren<HudManager>();
		foreach (GameObject go in new[] { hud.bar.gameObject, hud.numberObject, hud.starsObject, hud.hoopObject, gm.finishLine.gameObject })
			go.active = false;

		GameObject counter = Make("MineCounter", root);
		SpriteText count = Text("Count", counter);
		GameObject follower = Make("MineFollower", root, null, "MineGlow");
		GameObject followHint = Make("MineCam", root);
		GameObject mine = MineFish(Make("MineFish", root, null, "MineFish"));
		followHint.AddComponent<CameraHint>().target = mine.transform;
		ActorMineFish actor = mine.GetComponent<ActorMineFish>();
		// the mine has the one puzzle of its level
		Wiring.LeaveEmpty(actor, zone == 2 ? "containerDisaster" : "nuclearComplex");
		actor.counterObject = counter;
		actor.counterText = count;
		actor.minefishFollower = follower;
		actor.followHint = followHint;

		if (zone == 2)
		{
			NuclearComplex nuclear = Make("NuclearComplex", root).AddComponent<NuclearComplex>();
			actor.nuclearComplex = nuclear;
			nuclear.OriginalMineFish = mine;
			nuclear.MinefishRespawn = MineFish(Template("MineFish", "MineFish"));
			nuclear.mfCounterObject = counter;
			nuclear.mfCounterText = count;
			nuclear.mfMinefishFollower = follower;
			nuclear.mfFollowHint = followHint;
			nuclear.ExplosionSounds = new AudioClip("ReactorExplosion", 3f);
			nuclear.Pollutions = Make("Pollutions", root, null, "NuclearCloud");
			nuclear.Pollutions.active = false;
			CameraHint deathCam = Make("DeathCam", root).AddComponent<CameraHint>();
			deathCam.offset = new Vector3(0, 5, -25);
			nuclear.DomeOne = Station(nuclear, deathCam, 1, 39.5f);
			nuclear.DomeTwo = Station(nuclear, deathCam, 2, 55f);
			nuclear.DomeThree = Station(nuclear, deathCam, 3, 75f);
			gm.player.transform.position = new Vector3(10, 0.8f, 0);
			mine.transform.position = new Vector3(22.5f, 0.8f, 0);
		}
		else
		{
			ContainerDisaster container = Make("ContainerDisaster", root).AddComponent<ContainerDisaster>();
			actor.containerDisaster = container;
			container.OriginalMineFish = mine;
			container.MinefishRespawn = MineFish(Template("MineFish", "MineFish"));
			container.mfCounterObject = counter;
			container.mfCounterText = count;
			container.mfMinefishFollower = follower;
			container.mfFollowHint = followHint;
			container.ExplosionSounds = new AudioClip("MineExplosion", 2f);
			Make("Container", root, null, "Container").transform.position = new Vector3(50, 26, 0);
			// the end camera pans along the container
			GameObject endCam = Make("EndCam", root);
			endCam.AddComponent<CRPath>().knots = new[] { new Vector3(30, 26, -30), new Vector3(35, 26, -30), new Vector3(65, 30, -40), new Vector3(70, 30, -40) };
			container.EndCameraHint = endCam.AddComponent<CameraHint>();
			// the spill: toxic boards over the container that hurt the player
			container.PollutionBoards = Make("PollutionBoards", root);
			GameObject board = Make("Board", container.PollutionBoards, null, "ToxicSpill");
			board.transform.position = new Vector3(50, 26, 0);
			LevelTrigger(board, new Vector3(30, 20, 2)).gameObject.AddComponent<AttackScenery>().damage = 10;
			container.PollutionBoards.active = false;
			gm.player.transform.position = new Vector3(10, 26, 0);
			mine.transform.position = new Vector3(25, 26, 0);
		}
	}

	/// <summary>A mine fish (in the scene or as the respawn prefab): floats, counts, explodes.</summary>
	static GameObject MineFish(GameObject go)
	{
		go.AddComponent<SphereCollider>().isTrigger = true;
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 2;
		body.mass = 0.13f;
		go.AddComponent<StatsMessage>();
		ActorMineFish mine = go.AddComponent<ActorMineFish>();
		mine.pushForce = 4.8f;
		mine.explosion = Explosion("MineExplosion", 5, 10);
		mine.respawnEffect = Template("MineRespawn", "MineRespawn");
		go.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		return go;
	}

	/// <summary>An explosion prefab: its attack hurts what is inside the radius, less toward the edge.</summary>
	static GameObject Explosion(string name, float radius, float damage)
	{
		GameObject go = Template(name, name);
		go.AddComponent<ActorExplosion>().damageRadius = radius;
		go.AddComponent<SphereCollider>().radius = radius;
		go.GetComponent<SphereCollider>().isTrigger = true;
		Attack attack = go.AddComponent<Attack>();
		attack.attackType = Attack.AttackTypes.Explosion;
		attack.damage = damage;
		return go;
	}

	/// <summary>A station on the sea floor at x: its dome, what a hit and its end leave, two hits to destroy.</summary>
	static NuclearStation Station(NuclearComplex nuclear, CameraHint deathCam, int id, float x)
	{
		bool reactor = id == 3;
		GameObject go = Make(reactor ? "Reactor" : "Station" + id, nuclear.gameObject);
		NuclearStation station = go.AddComponent<NuclearStation>();
		station.nukeComplex = nuclear;
		station.StationId = id;
		station.isReactor = reactor;
		station.hitsToDestroy = 2;
		station.Dome = Make("Dome", go, null, reactor ? "ReactorDome" : "Dome");
		station.Dome.AddComponent<NuclearDome>().ParentStation = station;
		go.transform.position = new Vector3(x, 0, 0);
		station.HitEffect = Template("HitEffect", "DomeCrack");
		station.EmitterObject = Template(reactor ? "ReactorCloud" : "Smoke", reactor ? "ReactorCloud" : "Smoke");
		station.HitSound = new AudioClip("DomeHit", 1f);
		station.ExplodeSound = new AudioClip("DomeExplode", 2f);
		SoundBoardMessageEnemy board = go.AddComponent<SoundBoardMessageEnemy>();
		board.explosionObject = Explosion("StationExplosion", 8, 20);
		board.enemyDeathCam.cameraHint = deathCam;
		return station;
	}
}
