// Plays the engine's scene serialisation for the objects the Host builds: what a scene file would
// hold for each script field that the Host does not set itself. Strings become "", arrays and lists
// empty, serializable classes new, and each object reference a blank placeholder named after the
// field (a child GameObject with a placeholder material, the component it asks for, a material,
// a clip, a texture).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Wiring
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	static readonly HashSet<(MonoBehaviour, string)> _empty = new HashSet<(MonoBehaviour, string)>();

	/// <summary>A reference the scene leaves empty (null), as a scene file may.</summary>
	public static void LeaveEmpty(MonoBehaviour mb, string field)
	{
		_empty.Add((mb, field));
	}

	/// <summary>Fills the unset serialized fields of every script below root.</summary>
	public static void Wire(GameObject root)
	{
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
			Wire(mb, 0);
	}

	static void Wire(MonoBehaviour mb, int depth)
	{
		for (Type t = mb.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Fields))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || _empty.Contains((mb, f.Name)) || f.IsDefined(typeof(NonSerializedAttribute), false))
					continue;
				object value = f.GetValue(mb);
				if (value is UnityEngine.Object o ? o != null : value != null)
					continue;
				value = Placeholder(f.FieldType, f.Name, mb.gameObject, depth);
				if (value != null)
					f.SetValue(mb, value);
			}
		}
	}

	static object Placeholder(Type type, string name, GameObject owner, int depth)
	{
		if (type == typeof(string))
			return "";
		if (type.IsArray)
			return Array.CreateInstance(type.GetElementType(), 0);
		if (typeof(IList).IsAssignableFrom(type) && !type.IsAbstract)
			return Activator.CreateInstance(type);
		if (type == typeof(Material))
			return new Material(name);
		if (type == typeof(AudioClip))
			return new AudioClip(name, 1f);
		if (type == typeof(MovieTexture))
			return new MovieTexture(name, 10f);
		if (typeof(Texture).IsAssignableFrom(type))
			return new Texture2D(name);
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
		{
			Component own = type == typeof(GameObject) || type == typeof(Transform) ? null : owner.GetComponent(type);
			if (own != null || depth > 2)
				return own;
			GameObject go = new GameObject(name);
			go.transform.parent = owner.transform;
			go.transform.localPosition = Vector3.zero;
			if (type == typeof(GameObject) || typeof(Renderer).IsAssignableFrom(type) || typeof(SpriteText).IsAssignableFrom(type))
				go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
			if (type == typeof(GameObject))
				return go;
			if (type == typeof(Transform))
				return go.transform;
			Component c = go.GetComponent(type) ?? go.AddComponent(type);
			if (c is MonoBehaviour mb)
				Wire(mb, depth + 1);
			return c;
		}
		if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
			return Activator.CreateInstance(type);
		return null;
	}
}
