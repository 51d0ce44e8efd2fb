// Stand-in for UnityEngine's Object: Unity's null rule, Destroy, Instantiate, FindObjectsOfType (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		static int _nextId;
		[NonSerialized] internal int _id = ++_nextId;
		[NonSerialized] internal bool _destroyed;
		[NonSerialized] string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }
		public int GetInstanceID() { return _id; }

		static bool Alive(Object o) { return (object)o != null && !o._destroyed; }
		public static bool operator ==(Object a, Object b) { bool la = Alive(a), lb = Alive(b); return la && lb ? ReferenceEquals(a, b) : la == lb; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
		public override int GetHashCode() { return _id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine._destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }
		internal virtual void DestroyNow() { _destroyed = true; }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			// Unity keeps only a root object, or a component on a root, and warns otherwise; this
			// stub instead marks the root of whatever hierarchy the object is in, so a child keeps
			// its whole root alive.
			if (go) go.transform.root.gameObject._keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go._components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, rotation, true); }
		public static Object Instantiate(Object original) { return Instantiate(original, Vector3.zero, Quaternion.identity, false); }

		static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Material m = original as Material;
				// Only a GameObject, a component (its whole object is cloned and the matching
				// component returned) or a Material can be copied here; Unity can also instantiate
				// other Object types, such as a ScriptableObject.
				if (m == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
				return new Material(m) { name = m.name + "(Clone)" };
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneHierarchy(src, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			root.name = src.name + "(Clone)";
			if (place) { root.transform.position = position; root.transform.rotation = rotation; }
			root.RunPendingAwake();
			return (Object)map[original];
		}

		static GameObject CloneHierarchy(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go._activeSelf = src._activeSelf; go.tag = src.tag; go.layer = src.layer;
			go.transform.CopyLocal(src.transform);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src._components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in src.transform._children.ToArray())
			{
				if (child.gameObject._destroyed) continue;
				GameObject cc = CloneHierarchy(child.gameObject, map);
				cc.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		// Unity's serialisation: public and [SerializeField] fields (every field of the engine's own types), references inside the copy remapped
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || t == typeof(Transform)) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Namespace != "UnityEngine") continue;
					object v = f.GetValue(from);
					if (Serializable(f.FieldType, v)) f.SetValue(to, Remap(v, map));
				}
			}
		}

		static bool Serializable(Type t, object v)
		{
			// A null field stays null in the copy here, while Unity's serializer turns a null
			// field of a serializable class type into a new default instance.
			if (v == null || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return true;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return true;
			return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array)
			{
				Array a = (Array)v, copy = Array.CreateInstance(v.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			object nested = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, nested, map);
			return nested;
		}
	}
}
