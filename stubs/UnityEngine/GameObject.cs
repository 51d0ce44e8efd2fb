// Stand-in for UnityEngine's GameObject (engine not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed partial class GameObject : Object
	{
		[NonSerialized] internal List<Component> _components = new List<Component>();
		[NonSerialized] internal bool _activeSelf = true, _keep, _template;
		[NonSerialized] Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {}
		public GameObject(string name)
		{
			this.name = name;
			_transform = (Transform)Attach(new Transform());
			Engine._objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && !_destroyed && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); } }
		public bool active { get { return _activeSelf; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			_activeSelf = value;
			// Setting false calls no callback on the behaviours here, unlike Unity, where each
			// enabled behaviour on an object that becomes inactive gets OnDisable.
			if (value) RunPendingAwake();
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject go in Hierarchy(true)) go._activeSelf = state;
			if (state) RunPendingAwake();
		}

		internal bool IsTemplate
		{
			get { for (Transform t = _transform; t != null; t = t._parent) if (t.gameObject._template) return true; return false; }
		}
		// this object and every descendant, depth first
		internal List<GameObject> Hierarchy(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			Collect(list, includeInactive);
			return list;
		}
		void Collect(List<GameObject> list, bool includeInactive)
		{
			if (_destroyed || (!includeInactive && !activeInHierarchy)) return;
			list.Add(this);
			foreach (Transform child in _transform._children.ToArray()) child.gameObject.Collect(list, includeInactive);
		}
		// Awake for behaviours that have not had it, once their object is active (deferred while the host builds a scene)
		internal void RunPendingAwake()
		{
			if (Engine.Building || _destroyed || IsTemplate || !activeInHierarchy) return;
			foreach (GameObject go in Hierarchy(false))
				foreach (Component c in go._components.ToArray())
					if (!c._awoken && !c._destroyed && go.activeInHierarchy) c.Awaken();
		}

		internal Component Attach(Component c)
		{
			c._gameObject = this;
			_components.Add(c);
			if (c is MonoBehaviour) Engine._behaviours.Add((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (!Engine.Building && activeInHierarchy && !IsTemplate) c.Awaken();
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return (T[])Typed(typeof(T), _components); }
		public Component[] GetComponents(Type type) { return (Component[])Typed(type, _components); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return (Component[])InChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return (T[])InChildren(typeof(T), includeInactive); }
		Array InChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Hierarchy(includeInactive)) found.AddRange(go._components);
			return Typed(type, found);
		}
		public Component GetComponentInChildren(Type type) { Array all = InChildren(type, false); return all.Length > 0 ? (Component)all.GetValue(0) : null; }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		// an array whose element type is the one asked for, so callers can cast it
		static Array Typed(Type type, List<Component> list)
		{
			List<Component> match = list.FindAll(c => type.IsInstanceOfType(c));
			Array result = Array.CreateInstance(type, match.Count);
			for (int i = 0; i < match.Count; i++) result.SetValue(match[i], i);
			return result;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver && activeInHierarchy && !IsTemplate)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (GameObject go in Hierarchy(false)) received |= Engine.Send(go, methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver && activeInHierarchy && !IsTemplate)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that was never defined simply matches nothing and gives null here, unlike
			// Unity, which throws for an undefined tag.
			foreach (GameObject go in Engine.SceneObjects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal override void DestroyNow()
		{
			if (_destroyed) return;
			List<GameObject> all = Hierarchy(true);
			foreach (GameObject go in all)
				foreach (Component c in go._components.ToArray())
					if (c is MonoBehaviour && c._awoken) Engine.Call((MonoBehaviour)c, "OnDestroy");
			if (_transform._parent != null) _transform._parent._children.Remove(_transform);
			foreach (GameObject go in all)
			{
				foreach (Component c in go._components)
				{
					c._destroyed = true;
					if (c is MonoBehaviour) Engine._behaviours.Remove((MonoBehaviour)c);
				}
				go._destroyed = true;
				Engine._objects.Remove(go);
			}
		}
	}
}
