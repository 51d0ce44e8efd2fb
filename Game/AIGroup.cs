/*
 * Manages a shoal of AIVehicle objects around this object: it spawns them when the group is
 * activated, tracks them, and clears them once none is both visible and alive. Activation is
 * reference-counted through OnGroupAwaken and OnGroupSleep. Update watches that count: it starts
 * the Spawn coroutine when the count is nonzero and the group is idle, and it tears the group down
 * when the count is zero and no vehicle qualifies. Spawn works out a scatter box and runs
 * SpawnUnits once, or twice when there is a second entity type. It then sets State, which pushes
 * the state to each living vehicle. Vehicles report back through RemoveUnit, which shrinks
 * shoalSize on each death and broadcasts "EntityShoalDestroyed" at zero; Reset restores the
 * original size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// Component that allows you to activate and set up the
/// AIVehicles that support a particular game Entity.
/// @ingroup AI_Core
[RequireComponent(typeof(AISpawner))]
[AddComponentMenu("AI/AIGroup")]
public class AIGroup : FTObject {

    /// <summary>
    /// Spawning pauses after this many vehicles are created, spreading instantiation over frames.
    /// </summary>
    private const int SPAWN_PER_FRAME_MAX = 2;
    /// <summary>
    /// Length in seconds of each pause between spawn batches.
    /// </summary>
    private const float SPAWN_FRAME_DELAY = 0.0166666675f;  // 60 fps

    public AIVehicle entityType1;
    public AIVehicle entityType2;
    public bool spawnDensityIgnoreY;
    public bool aggressive;
    public CRPath path;
	public int shoalSize = 15;
    public float spawnDensity = 1.0f;
    /// <summary>
    /// Fraction of shoalSize spawned as entityType1 when entityType2 is set; the remainder becomes
    /// entityType2.
    /// </summary>
    public float entityTypeRatio = 1.0f;
    public float minScale = 1.0f;
    public float maxScale = 1.0f;
    public float pathWeight = 0.5f;
    public float pathDisplacementRange = 20.0f;
	public GameObject defaultTarget;
	public AudioClip[] scaredSounds;
	public AudioClip[] deathSounds;
    public float scaredPitch = 1.0f;
    public float deathPitch = 1.0f;
    public bool spawnFacingRight;

    private GameObject _target;
    /// <summary>
    /// Captured in Awake before deaths start decrementing shoalSize, so Reset can restore it.
    /// </summary>
    private int _origShoalSize;
    private List<AIVehicle> _vehicles;
	private AudioSource _soundSource;
    private bool _spawning;
    /// <summary>
    /// Vehicles left in the current spawn batch; it is refilled to SPAWN_PER_FRAME_MAX after each
    /// pause.
    /// </summary>
    private int _spawnFrameCount;
    /// <summary>
    /// Number of OnGroupAwaken calls minus OnGroupSleep calls; any nonzero value means the group is
    /// wanted active.
    /// </summary>
    private int _activateCount;
    /// <summary>
    /// True from the moment spawning starts until Update or Reset clears the group.
    /// </summary>
    private bool _groupActive;
    private bool _hasAISpawner;
    private BoxCollider _steeringBox;
    private AITick _timer = new AITick();
    private AIVehicle.States _state;
    private Transform _transform;

    public int OriginalShoalSize
    {
        get { return _origShoalSize; }
    }

    public List<AIVehicle> Vehicles
    {
        get { return _vehicles; }
    }

    /// <summary>
    /// Reads index 0, so the List indexer throws ArgumentOutOfRangeException while the group has no
    /// vehicles.
    /// </summary>
    public AIVehicle Leader
    {
        get { return _vehicles[0]; }
    }

    public BoxCollider SteeringBox
    {
        get { return _steeringBox; }
    }

    /// <summary>
    /// Setting a value plays a scared sound when entering Scared, then forwards the value to each
    /// living vehicle's ControlState. Dead vehicles keep their last state.
    /// </summary>
    public AIVehicle.States State
    {
        get
        {
            return _state;
        }

        set
        {
            _state = value;

            if (_state == AIVehicle.States.Scared)
            {
                if (scaredSounds.Length > 0)
                {
					// The returned source is kept so its pitch can be set to scaredPitch.
					_soundSource = GameManager.Instance.Player.AudioPlayRandomVol(scaredSounds, 
					                                                                0.8f * StatsManager.Instance.SfxLevel);
                    _soundSource.pitch = scaredPitch;
                }
            }

            foreach (AIVehicle vehicle in Vehicles)
            {
                if (vehicle.IsAlive)
                {
                    vehicle.ControlState.Set(value);
                }
            }
        }
    }

    public AITick Timer
    {
        get { return _timer; }
    }

    /// <summary>
    /// When an AISpawner is present, Update stays off until OnGroupAwaken re-enables the component.
    /// </summary>
    private void Awake()
    {
        _transform = transform;
        _vehicles = new List<AIVehicle>(shoalSize);
        
        if (GetComponent<AISpawner>())
        {
            _hasAISpawner = true;
            enabled = false;
        }

        _steeringBox = GetComponent<BoxCollider>();
        _origShoalSize = shoalSize;
    }

    /// <summary>
    /// Each frame does one of three things: starts spawning, tears the group down, or runs the
    /// timed state logic.
    /// </summary>
    private void Update()
    {
        // Check if the group needs to wake up
        if (_activateCount == 0)
        {
            // Return if it's still spawning
            if (_spawning)
            {
                return;
            }

            // See if all the fish are dead or invisible
            if (_groupActive)
            {
                // The group survives while any vehicle is both visible and alive; three living
                // vehicles that are all off screen still end it.
                bool keepActive = false;

                foreach (AIVehicle vehicle in Vehicles)
                {
                    if (vehicle.Visible && vehicle.IsAlive)
                    {
                        keepActive = true;
                        break;
                    }
                }

                if (!keepActive)
                {
                    _groupActive = false;

                    if (_hasAISpawner)
                    {
                        // Only groups with an AISpawner disable themselves; the others keep
                        // updating and respawn when the count rises again.
                        enabled = false;
                    }

                    foreach (AIVehicle vehicle in Vehicles)
                    {
                        if (vehicle.IsAlive)
                        {
                            vehicle.DestroyQuick();
                        }
                    }

                    // The list is emptied whether or not each vehicle was destroyed above.
                    Vehicles.Clear();
                    return;
                }
            }
        }
        else
        {
            // If it's not active kickstart it
            if (!_groupActive)
            {
                // Both flags are set before the coroutine starts, so later frames return early at
                // the _spawning check until Spawn finishes.
                _groupActive = true;
                _spawning = true;
                StartCoroutine(Spawn());
                return;
            }
        }

        // Only Scared has timed behaviour: when Timer ticks, the group falls back to Fly or Swim
        // depending on whether entityType1 is airborne.
        switch (State)
        {
            case AIVehicle.States.Scared:
                if (Timer.ShouldTick())
                {
                    if (entityType1.IsInAir)
                    {
                        State = AIVehicle.States.Fly;
                    }
                    else
                    {
                        State = AIVehicle.States.Swim;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Zeroing _activateCount means the group waits for fresh OnGroupAwaken calls before it spawns
    /// again.
    /// </summary>
    public void Reset()
    {
        shoalSize = _origShoalSize;

        foreach (AIVehicle vehicle in Vehicles)
        {
            if (vehicle.IsAlive)
            {
                vehicle.DestroyQuick();
            }
        }

        Vehicles.Clear();
        _groupActive = false;
        _activateCount = 0;
    }

    public void OnGroupAwaken()
    {
        _activateCount++;

        if (!enabled)
        {
            enabled = true;
        }
    }

    /// <summary>
    /// Update treats any nonzero count, negative included, as a request to stay active.
    /// </summary>
    public void OnGroupSleep()
    {
        _activateCount--;
    }

    protected virtual IEnumerator Spawn()
    {
        if (defaultTarget)
        {
            _target = defaultTarget.gameObject;
        }

        // start calculating actual values
        float edge_size_h = Mathf.Sqrt(shoalSize) * spawnDensity;
        float edge_size_v = edge_size_h;

        // check if we want the y axis to be ignored
        if (spawnDensityIgnoreY)
        {
            // A zero vertical extent makes Random.Range(-0, 0) return 0, lining the shoal up
            // horizontally.
            edge_size_v = 0;
        }

        Vector3 boundary = new Vector3(edge_size_h, edge_size_v, 0);

        // The batch counter is set once per Spawn, so it carries over between the two SpawnUnits
        // calls.
        _spawnFrameCount = SPAWN_PER_FRAME_MAX;

        if (entityType2)
        {
            // The cast truncates: shoalSize 15 with ratio 0.5 gives 7.5 → 7 of type 1 and 8 of
            // type 2.
            int count_1 = (int) (shoalSize * entityTypeRatio);
            int count_2 = shoalSize - count_1;
            // Waiting on each nested coroutine keeps type 2 after type 1 and holds _spawning true
            // until both are done.
            yield return StartCoroutine(SpawnUnits(entityType1.gameObject, count_1, boundary));
            yield return StartCoroutine(SpawnUnits(entityType2.gameObject, count_2, boundary));
        }
        else
        {
            yield return StartCoroutine(SpawnUnits(entityType1.gameObject, shoalSize, boundary));
        }

        _spawning = false;

        // The starting state is chosen in this priority: aggressive, then path, then airborne,
        // then swimming.
        if (aggressive)
        {
            State = AIVehicle.States.Stalk;
        }
        else if (path)
        {
            State = AIVehicle.States.Path;
        }
        else if (entityType1.IsInAir)
        {
            State = AIVehicle.States.Fly;
        }
        else
        {
            State = AIVehicle.States.Swim;
        }
    }

    /// <summary>
    /// Creates count copies of one prefab, scattered around the path's first point or around this
    /// object. Each copy is configured and added to Vehicles, and the coroutine yields after every
    /// SPAWN_PER_FRAME_MAX creations.
    /// </summary>
    private IEnumerator SpawnUnits(GameObject type_go, int count, Vector3 boundary)
    {
        Vector3 start_position;

        if (!path)
        {
            start_position = _transform.position;
        }
        else
        {
            start_position = path.GetPoint(0);
        }

        Transform target_transform = _transform;

        if (_target)
        {
            target_transform = _target.transform;
        }

        while (count > 0)
        {
            GameObject go = Create(type_go, gameObject, true);

            if (Debug.isDebugBuild)
            {
                // Debug builds prefix the clone's name with the group name and append the
                // remaining count.
                go.name = name + "_" + go.name + count;
            }

            // for individual object spawning
            go.transform.position = start_position + new Vector3(Random.Range(-boundary.x, boundary.x),
                                                                 Random.Range(-boundary.y, boundary.y),
                                                                 0);
            if (go.name.IndexOf("AlienFish") != -1) {
                go.transform.position = go.transform.position + new Vector3(40, 0, 0);
            }

            AIVehicle vehicle = go.GetComponent<AIVehicle>();
            vehicle.AIGroup = this;

            // Scaling is skipped when both bounds are 1. Otherwise one random factor is applied to
            // all three axes, so sf 1.2 turns (1,2,1) into (1.2,2.4,1.2).
            if (minScale != 1.0f || maxScale != 1.0f)
            {
                float sf = Random.Range(minScale, maxScale);
                Vector3 scale = go.transform.localScale;

                scale.Scale(new Vector3(sf, sf, sf));
                go.transform.localScale = scale;
            }

            if (spawnFacingRight)
            {
                vehicle.SetFaceRight();
            }
            else
            {
                vehicle.SetFaceLeft();
            }

            if (path)
            {
                vehicle.path = path;
            }
            
            vehicle.RecalculateDescriptors();

            if (_target)
            {
                // Set a default target
                vehicle.BehaviourTarget = target_transform;
            }

            Vehicles.Add(vehicle);

            // The counter is decremented before the test, so with a maximum of 2 the coroutine
            // waits after the 2nd, 4th, 6th… creation, counted across both SpawnUnits calls.
            if (--_spawnFrameCount == 0)
            {
                _spawnFrameCount = SPAWN_PER_FRAME_MAX;

                yield return new WaitForSeconds(SPAWN_FRAME_DELAY);
            }

            --count;
        }
    }

    /// <summary>
    /// Removal from the list is skipped once the group is inactive; Update clears _groupActive
    /// before its destroy loop and then clears the list itself.
    /// </summary>
    public void RemoveUnit(AIVehicle vehicle)
    {
        if (_groupActive)
        {
            Vehicles.Remove(vehicle);
        }

        // Only dead vehicles count against shoalSize, so a shoal of 15 fires the event after 15
        // deaths; vehicles removed while alive don't reduce it.
        if (!vehicle.IsAlive)
        {
            --shoalSize;

            if (deathSounds.Length > 0)
            {
				_soundSource = GameManager.Instance.Player.AudioPlayRandomVol(deathSounds, 
				                                                               0.8f * StatsManager.Instance.SfxLevel);
                _soundSource.pitch = deathPitch;
            }

            if (shoalSize == 0)
            {
                // Fires when the count reaches exactly zero.
                Messenger<AIGroup>.Invoke("EntityShoalDestroyed", this);
            }
        }
    }
}
