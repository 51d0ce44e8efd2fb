// Stand-in for UnityEngine's rendering types, kept as data: Renderer, Material, Texture, Camera, Mesh, GUI elements, Animation (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		bool _enabled = true;
		Material[] _materials = new Material[0];
		bool _instanced;
		public bool castShadows = true, receiveShadows = true;
		// the unscaled size of what is drawn; other stand-ins (e.g. text) set it
		public Vector3 boundsSize = Vector3.one;

		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public Material sharedMaterial
		{
			get { return _materials.Length > 0 ? _materials[0] : null; }
			set { if (_materials.Length == 0) _materials = new Material[1]; _materials[0] = value; _instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])_materials.Clone(); } set { _materials = (Material[])value.Clone(); _instanced = false; } }
		// the renderer's own copy, made on first use
		public Material material
		{
			get { Instance(); return sharedMaterial; }
			set { sharedMaterial = value; _instanced = true; }
		}
		public Material[] materials { get { Instance(); return sharedMaterials; } set { sharedMaterials = value; _instanced = true; } }
		void Instance()
		{
			if (_instanced) return;
			_instanced = true;
			if (_materials.Length == 0) _materials = new Material[] { new Material("Default-Material") };
			for (int i = 0; i < _materials.Length; i++)
				if (_materials[i] != null) _materials[i] = new Material(_materials[i]) { name = _materials[i].name + " (Instance)" };
		}
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(boundsSize, transform.lossyScale);
				// Unity bounds the drawn mesh in world space; this box is boundsSize times the
				// scale, centred on the position and ignoring rotation.
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public partial class MeshRenderer : Renderer {}

	public partial class Material : Object
	{
		Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		Dictionary<string, float> _floats = new Dictionary<string, float>();
		Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>(), _scales = new Dictionary<string, Vector2>();
		public int renderQueue = 2000;

		public Material(string name) { this.name = name; }
		public Material(Material source)
		{
			name = source.name;
			renderQueue = source.renderQueue;
			_colors = new Dictionary<string, Color>(source._colors);
			_floats = new Dictionary<string, float>(source._floats);
			_textures = new Dictionary<string, Texture>(source._textures);
			_offsets = new Dictionary<string, Vector2>(source._offsets);
			_scales = new Dictionary<string, Vector2>(source._scales);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string propertyName) { Color c; return _colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { _colors[propertyName] = color; }
		public float GetFloat(string propertyName) { float f; return _floats.TryGetValue(propertyName, out f) ? f : 0f; }
		public void SetFloat(string propertyName, float value) { _floats[propertyName] = value; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Texture GetTexture(string propertyName) { Texture t; return _textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { _textures[propertyName] = texture; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return _offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { _offsets[propertyName] = offset; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return _scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
		public void SetTextureScale(string propertyName, Vector2 scale) { _scales[propertyName] = scale; }
	}

	public partial class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public partial class Texture2D : Texture
	{
		Color[] _pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; _pixels = new Color[width * height]; }
		// a placeholder for art the host has not got
		public Texture2D(string name, int width = 1, int height = 1) : this(width, height) { this.name = name; }
		public void SetPixel(int x, int y, Color color) { _pixels[y * width + x] = color; }
		/// <summary>
		/// Out-of-range coordinates are always clamped to the edge, while Unity clamps or repeats
		/// them according to the texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void Apply() {}
	}

	public partial class MovieTexture : Texture
	{
		float _duration, _started, _played;
		bool _playing;
		public MovieTexture(string name, float duration, AudioClip audioClip = null) { this.name = name; _duration = duration; this.audioClip = audioClip; }
		public float duration { get { return _duration; } }
		public AudioClip audioClip { get; set; }
		public bool loop;
		// plays for its duration of game time
		public bool isPlaying
		{
			get
			{
				if (_playing && !loop && Position >= _duration) { _playing = false; _played = 0f; }
				return _playing;
			}
		}
		float Position { get { return _played + (_playing ? Time.time - _started : 0f); } }
		public void Play() { if (!isPlaying) { _started = Time.time; _playing = true; } }
		public void Pause() { if (isPlaying) { _played = Position; _playing = false; } }
		public void Stop() { _playing = false; _played = 0f; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public partial class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float depth, fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;

		// the enabled camera of an active object tagged MainCamera
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}
		float Scale(float z) { return orthographic ? Screen.height * 0.5f / orthographicSize : Screen.height * 0.5f / (z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad)); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float s = Scale(p.z);
			return new Vector3(Screen.width * 0.5f + p.x * s, Screen.height * 0.5f + p.y * s, p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float s = Scale(position.z);
			Vector3 p = new Vector3((position.x - Screen.width * 0.5f) / s, (position.y - Screen.height * 0.5f) / s, position.z);
			return transform.position + transform.rotation * p;
		}
	}

	public partial class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}
	}

	public partial class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh
		{
			// Unity's mesh getter gives the filter its own copy of a shared mesh on first use;
			// here it returns the shared mesh itself and makes one only when there is none, so
			// edits reach every user of that mesh.
			get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; }
			set { sharedMesh = value; }
		}
	}

	public partial class GUIElement : Behaviour {}
	public partial class GUIText : GUIElement { public string text = ""; public Material material; }
	public partial class GUITexture : GUIElement { public Texture texture; public Color color = Color.grey; }

	public partial class ParticleEmitter : Component
	{
		bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool emit = true;
	}

	public partial class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public partial class AnimationState
	{
		public bool enabled;
		public string name;
		public float speed = 1f, time, length;
		public AnimationClip clip;
	}

	public partial class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> _states = new List<AnimationState>();
		public AnimationClip clip;

		public IEnumerator GetEnumerator() { return _states.ToArray().GetEnumerator(); }
		public AnimationState this[string name] { get { return _states.Find(s => s.name == name); } }
		public void AddClip(AnimationClip clip, string newName)
		{
			_states.Add(new AnimationState { name = newName, clip = clip, length = clip.length });
			if (this.clip == null) this.clip = clip;
		}
		public bool Play() { AnimationState first = _states.Find(s => s.clip == clip); return first != null && Play(first.name); }
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in _states) s.enabled = false;
			state.enabled = true;
			state.time = 0f;
			_startTime = Time.time;
			return true;
		}
		float _startTime;
		public void Stop() { foreach (AnimationState s in _states) { s.enabled = false; s.time = 0f; } }
		public bool isPlaying
		{
			get
			{
				// Playing ends once the clip length divided by the speed has passed in game time;
				// state.time never advances and there is no wrap mode, so a clip that loops in
				// Unity stops here.
				foreach (AnimationState s in _states)
					if (s.enabled && (s.length <= 0f || Time.time - _startTime < s.length / Math.Max(Math.Abs(s.speed), 1e-5f))) return true;
				return false;
			}
		}
	}

	public static partial class Gizmos
	{
		public static Color color { get; set; }
		/// <summary>
		/// The body is empty, so nothing is drawn, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) {}
	}

	public partial struct LayerMask
	{
		static readonly List<string> _names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		// built-in layers, then each other name gets the next free user layer
		public static int NameToLayer(string layerName)
		{
			int i = _names.IndexOf(layerName);
			if (i >= 0) return i;
			// Unity returns -1 for a name that is no layer; here an unknown name is appended and
			// given the next index, so the first new name gets 8.
			_names.Add(layerName);
			return _names.Count - 1;
		}
	}
}
