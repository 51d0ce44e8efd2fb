// The host's part: the shoals of a normal level. Beyond the stars a shoal of cod and tuna swims
// toward the player along a path (x 96 to 66, on the player's way at y -5), and over the water a flock of seagulls and
// geese flies along its own (x 60 to 32, y 6); each group's spawner wakes it when the player comes
// within 40 units and it stays in its steering box once scared off its path.
using UnityEngine;

public static partial class Scenes
{
	static void LevelShoals(GameObject root)
	{
		Shoal(root, "CodShoal", new Vector3(80, -8, 0), new Vector3(40, 14, 10), ShoalVehicle("Cod", false, Locale.L.SHOAL_COD),
			ShoalVehicle("Tuna", false, Locale.L.SHOAL_TUNA), new Vector3(100, -5, 0), new Vector3(96, -5, 0), new Vector3(66, -5, 0), new Vector3(62, -5, 0));
		Shoal(root, "GullFlock", new Vector3(45, 6, 0), new Vector3(30, 8, 10), ShoalVehicle("Seagull", true, Locale.L.SHOAL_SEAGULL),
			ShoalVehicle("Goose", true, Locale.L.SHOAL_GOOSE), new Vector3(64, 6, 0), new Vector3(60, 6, 0), new Vector3(32, 5, 0), new Vector3(28, 5, 0));
	}

	/// <summary>A group of six, half of each type, with its spawner, steering box, path and sounds.</summary>
	static void Shoal(GameObject root, string name, Vector3 position, Vector3 box, AIVehicle type1, AIVehicle type2, params Vector3[] knots)
	{
		GameObject go = Make(name, root);
		go.transform.position = position;
		LevelTrigger(go, box);
		AIGroup group = go.AddComponent<AIGroup>();
		go.GetComponent<AISpawner>().wakeDistance = 40;
		group.entityType1 = type1;
		group.entityType2 = type2;
		group.shoalSize = 6;
		group.entityTypeRatio = 0.5f;
		group.spawnDensity = 1.0f;
		group.minScale = 0.8f;
		group.maxScale = 1.2f;
		group.pathDisplacementRange = 1.5f;
		group.defaultTarget = go;
		group.path = Make(name + "Path", root).AddComponent<CRPath>();
		group.path.knots = knots;
		group.scaredSounds = new[] { new AudioClip(type1.name + "Scared", 0.5f) };
		group.deathSounds = new[] { new AudioClip(type1.name + "Death", 0.5f) };
	}

	/// <summary>A shoal creature prefab: eaten in one bite; it follows the path, wanders, flees.</summary>
	static AIVehicle ShoalVehicle(string name, bool inAir, Locale.L shoalMessage)
	{
		GameObject go = Template(name, name);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = 4;
		LevelTrigger(go, Vector3.one);
		go.AddComponent<Target>();
		StatsMessage stats = go.AddComponent<StatsMessage>();
		stats.points = 50;
		stats.nutrition = 10;
		stats.shoalMessage = shoalMessage;
		AIVehicle vehicle = go.AddComponent<AIVehicle>();
		vehicle.inAir = inAir;
		vehicle.behaviours = new AIBehaviour[(int)AIVehicle.States.Max];
		vehicle.behaviours[(int)(inAir ? AIVehicle.States.Fly : AIVehicle.States.Swim)] = ShoalBehaviour(go, "Wander", 8,
			(AISteering.Types.Wander, 1), (AISteering.Types.Contain, 2));
		vehicle.behaviours[(int)AIVehicle.States.Scared] = ShoalBehaviour(go, "Scared", 80, (AISteering.Types.Flee, 1), (AISteering.Types.Contain, 0.5f));
		vehicle.behaviours[(int)AIVehicle.States.Path] = ShoalBehaviour(go, "Path", 24, (AISteering.Types.Path, 1));
		return vehicle;
	}

	static AIBehaviour ShoalBehaviour(GameObject vehicle, string name, float acceleration, params (AISteering.Types type, float weight)[] steerings)
	{
		AIBehaviour behaviour = Make(name, vehicle).AddComponent<AIBehaviour>();
		behaviour.acceleration = acceleration;
		foreach (var (type, weight) in steerings)
		{
			AISteering steering = behaviour.gameObject.AddComponent<AISteering>();
			steering.type = type;
			steering.weight = weight;
		}
		return behaviour;
	}
}
