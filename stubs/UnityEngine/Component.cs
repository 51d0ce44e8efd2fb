// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour and Transform (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Component : Object
	{
		[NonSerialized] internal GameObject _gameObject;
		[NonSerialized] internal bool _awoken;
		// Unity's Awake point: once, when the object is first active
		internal virtual void Awaken() { _awoken = true; }
		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public override string name { get { return _gameObject != null ? _gameObject.name : base.name; } set { if (_gameObject != null) _gameObject.name = value; else base.name = value; } }

		public Renderer renderer { get { return _gameObject.renderer; } }
		public AudioSource audio { get { return _gameObject.audio; } }
		public Collider collider { get { return _gameObject.collider; } }
		public Rigidbody rigidbody { get { return _gameObject.rigidbody; } }
		public Camera camera { get { return _gameObject.camera; } }
		public Animation animation { get { return _gameObject.animation; } }
		public GUIText guiText { get { return _gameObject.guiText; } }
		public GUITexture guiTexture { get { return _gameObject.guiTexture; } }
		public ParticleEmitter particleEmitter { get { return _gameObject.particleEmitter; } }

		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return _gameObject.GetComponents(type); }
		public Component GetComponentInChildren(Type type) { return _gameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return _gameObject.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _gameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { _gameObject.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _gameObject.BroadcastMessage(methodName, parameter, options); }

		internal override void DestroyNow()
		{
			// A Transform is skipped silently here, where Unity refuses with an error.
			if (_destroyed || this is Transform) return;
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null && _awoken) Engine.Call(mb, "OnDestroy");
			_destroyed = true;
			if (_gameObject != null) _gameObject._components.Remove(this);
			if (mb != null) Engine._behaviours.Remove(mb);
		}
	}

	public partial class Behaviour : Component
	{
		bool _enabled = true;
		/// <summary>
		/// Only a flag here, while Unity also sends OnEnable or OnDisable when this changes.
		/// </summary>
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool _started;
		/// <summary>
		/// Only Awake is sent, where Unity follows it with OnEnable for an enabled behaviour.
		/// </summary>
		internal override void Awaken()
		{
			base.Awaken();
			Engine.Call(this, "Awake");
		}
		[NonSerialized] internal List<Coroutine> _coroutines = new List<Coroutine>();
		[NonSerialized] internal List<KeyValuePair<string, float>> _invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.Call(this, methodName, value, value != null) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine(routine, methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { _routine = routine, _name = name };
			_coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopCoroutine(string methodName) { foreach (Coroutine co in _coroutines) if (co._name == methodName) co._done = true; }
		public void StopAllCoroutines() { foreach (Coroutine co in _coroutines) co._done = true; }

		public void Invoke(string methodName, float time) { _invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
		public void CancelInvoke() { _invokes.Clear(); }
		public void CancelInvoke(string methodName) { _invokes.RemoveAll(i => i.Key == methodName); }
		public bool IsInvoking() { return _invokes.Count > 0; }
		public bool IsInvoking(string methodName) { return _invokes.Exists(i => i.Key == methodName); }
	}

	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction { internal float _seconds; public WaitForSeconds(float seconds) { _seconds = seconds; } }
	/// <summary>
	/// Not special here: it resumes at the next frame's coroutine pass, while Unity resumes it at
	/// the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction {}
	/// <summary>
	/// Also resumes at the next frame's coroutine pass here, not after the next FixedUpdate as in
	/// Unity.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction {}
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Only 0 or 1 here, while Unity reports fractional progress during a load.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public sealed partial class Coroutine : YieldInstruction
	{
		internal IEnumerator _routine;
		internal string _name;
		internal bool _done;
		Coroutine _waiter;
		object _wait;
		int _frame;
		double _until;

		// runs the routine to its next yield
		internal void Step()
		{
			try
			{
				if (!_routine.MoveNext()) { Finish(); return; }
			}
			catch (Exception e) { Finish(); Engine.LogException(e); return; }
			_wait = _routine.Current;
			_frame = Time.frameCount;
			if (_wait is WaitForSeconds) _until = Time._time + ((WaitForSeconds)_wait)._seconds - 1e-5;
			if (_wait is Coroutine) ((Coroutine)_wait)._waiter = this;
		}
		// a coroutine waiting for this one goes on at once
		void Finish()
		{
			_done = true;
			if (_waiter != null && !_waiter._done && _waiter._wait == this) _waiter.Step();
		}
		internal bool Ready
		{
			get
			{
				if (_wait is WaitForSeconds) return Time._time >= _until;
				if (_wait is Coroutine) return ((Coroutine)_wait)._done;
				if (_wait is AsyncOperation) return ((AsyncOperation)_wait).isDone;
				return Time.frameCount > _frame;
			}
		}
	}

	public enum Space { World, Self }

	public partial class Transform : Component, IEnumerable
	{
		internal Vector3 _localPosition;
		internal Quaternion _localRotation = Quaternion.identity;
		internal Vector3 _localScale = Vector3.one;
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		internal void CopyLocal(Transform t) { _localPosition = t._localPosition; _localRotation = t._localRotation; _localScale = t._localScale; }
		internal void SetParentRaw(Transform p)
		{
			if (_parent != null) _parent._children.Remove(this);
			_parent = p;
			if (p != null) p._children.Add(this);
		}

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
		public Vector3 position
		{
			// Built from position, rotation and lossyScale; under a rotated parent with
			// non-uniform scale this can differ from Unity's full matrix, which can skew.
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// keeps the world position, rotation and scale, like Unity's setter
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				SetParentRaw(value);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }
		public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t._children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) _localRotation = _localRotation * q;
			else rotation = q * rotation;
		}
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}
}
