// Stand-in for the Unity player loop: frames, messages, scene loading, and the host's hooks (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Every frame advances time by this same step, where Unity measures each frame's real
		/// length.
		/// </summary>
		public static float FrameStep = 1f / 30f;
		public static Action<string> Print = line => { LastPrinted = line; Console.WriteLine(line); };
		public static string LastPrinted;
		public static Func<string, bool> BuildScene;
		public static bool QuitRequested;

		internal static List<GameObject> _objects = new List<GameObject>();
		internal static List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
		internal static bool Building;
		static string _pendingLoad;
		static AsyncOperation _pendingOp;

		public static IEnumerable<GameObject> SceneObjects
		{
			get { foreach (GameObject go in _objects.ToArray()) if (!go._destroyed && !go.IsTemplate) yield return go; }
		}

		public static GameObject CreateTemplate(string name) { return new GameObject(name) { _template = true }; }

		public static void LoadScene(string name)
		{
			foreach (GameObject go in _objects.ToArray())
				if (!go._destroyed && go.transform._parent == null && !go._keep && !go._template) go.DestroyNow();
			Building = true;
			bool known;
			try { known = BuildScene != null && BuildScene(name); }
			finally { Building = false; }
			if (!known) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			Application.loadedLevelName = name;
			// Awake for the new components of active objects, in creation order
			for (int i = 0; i < _objects.Count; i++)
			{
				GameObject go = _objects[i];
				if (!go.activeInHierarchy || go.IsTemplate) continue;
				foreach (Component c in go._components.ToArray()) if (!c._awoken && !c._destroyed && go.activeInHierarchy) c.Awaken();
			}
			Print("scene " + name);
		}
		internal static AsyncOperation QueueLoad(string name)
		{
			_pendingLoad = name;
			return _pendingOp = new AsyncOperation();
		}
		internal static bool Loading { get { return _pendingLoad != null; } }

		public static void Frame()
		{
			Time.Advance(FrameStep);
			if (_pendingLoad != null)
			{
				string name = _pendingLoad;
				AsyncOperation op = _pendingOp;
				_pendingLoad = null;
				LoadScene(name);
				op.isDone = true;
			}
			foreach (MonoBehaviour mb in Live()) StartIfDue(mb);
			if (Time.deltaTime > 0f)
			{
				// FixedUpdate and physics run exactly once a frame with the frame's step here,
				// while Unity runs them zero or more times a frame at its own fixed timestep.
				foreach (MonoBehaviour mb in Live()) if (mb._started) Call(mb, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			foreach (MonoBehaviour mb in Live()) { StartIfDue(mb); if (mb._started) Call(mb, "Update"); }
			foreach (MonoBehaviour mb in _behaviours.ToArray())
			{
				// Coroutines of an inactive object are only paused here and resume when it is
				// active again, while Unity stops them when the object is deactivated.
				if (mb._destroyed || !mb.gameObject.activeInHierarchy || mb.gameObject.IsTemplate) continue;
				foreach (Coroutine co in mb._coroutines.ToArray()) if (!co._done && co.Ready && !mb._destroyed) co.Step();
				mb._coroutines.RemoveAll(c => c._done);
				for (int i = 0; i < mb._invokes.Count && !mb._destroyed; i++)
				{
					KeyValuePair<string, float> inv = mb._invokes[i];
					if (Time.time < inv.Value - 1e-5f) continue;
					mb._invokes.RemoveAt(i--);
					Call(mb, inv.Key);
				}
			}
			foreach (MonoBehaviour mb in Live()) if (mb._started) Call(mb, "LateUpdate");
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in _destroys.ToArray())
				if (Time.time >= d.Value - 1e-5f) { _destroys.Remove(d); if (d.Key) d.Key.DestroyNow(); }
			Input.EndFrame();
		}

		// enabled behaviours on active scene objects, as the frame starts the phase
		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (MonoBehaviour mb in _behaviours.ToArray())
				if (!mb._destroyed && mb.enabled && mb._awoken && mb.gameObject.activeInHierarchy && !mb.gameObject.IsTemplate) yield return mb;
		}
		static void StartIfDue(MonoBehaviour mb)
		{
			if (mb._started || mb._destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) return;
			mb._started = true;
			Call(mb, "Start");
		}

		// message methods, found by name whatever their access, walking base types
		static Dictionary<(Type, string), MethodInfo[]> _methods = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (_methods.TryGetValue((type, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			return _methods[(type, name)] = list.ToArray();
		}
		static MethodInfo Pick(MethodInfo[] methods, object arg, bool hasArg)
		{
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
				if (!hasArg && ps.Length == 0) return m;
			}
			foreach (MethodInfo m in methods) if (m.GetParameters().Length == (hasArg ? 0 : 1)) return m;
			return null;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Methods(mb.GetType(), name).Length > 0; }
		// a message: calls the method if the behaviour has it; a returned IEnumerator runs as a coroutine of that behaviour
		internal static void Call(MonoBehaviour mb, string name) { Message(mb, name, null, false); }
		internal static void Message(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			IEnumerator routine = Call(mb, name, arg, hasArg) as IEnumerator;
			if (routine != null && !mb._destroyed) mb.StartCoroutine(routine);
		}
		internal static object Call(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Pick(Methods(mb.GetType(), name), arg, hasArg);
			if (m == null) return null;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new[] { hasArg ? arg : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { LogException(e); return null; }
		}

		// SendMessage: every behaviour of an active object with that method
		internal static bool Send(GameObject go, string name, object arg)
		{
			if (go._destroyed || !go.activeInHierarchy || go.IsTemplate) return false;
			bool received = false;
			foreach (Component c in go._components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb._destroyed || !Has(mb, name)) continue;
				received = true;
				Message(mb, name, arg, arg != null);
			}
			return received;
		}

		internal static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}
}
