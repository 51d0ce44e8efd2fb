// Stand-in for the iTween tweening plug-in (not available here), written from how the game calls it.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds one iTween component to the target; it waits out "delay", then moves its value
/// from start to end over "time" seconds along the "easetype" curve, frame by frame. A tween of
/// the same kind already running on the object is stopped when a new one starts.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeInOutQuad, easeOutExpo, linear, spring }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Color, Value, }

	static GameObject _cameraFade;

	Hashtable _args;
	Kind _kind;
	bool _isFrom, _started, _done, _reverse;
	float _delay, _time, _percent;
	EaseType _ease;
	LoopType _loop;
	Vector3 _from, _to;
	Renderer[] _renderers;
	Color[] _fromColors, _toColors;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// "position" or "x"/"y"/"z", in world space.
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
	// "scale" or "x"/"y"/"z", the local scale.
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
	// "rotation" (Euler angles) or "x"/"y"/"z", turning the short way round.
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
	// "alpha" or "amount": the material alpha of every renderer on the object and its children.
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, true); }
	// "color": the whole material colour of the same renderers.
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
	// "from" to "to", handed to "onupdate" every frame.
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (!tween._done) tween.Finish();
		}
	}

	/// <summary>
	/// The full-screen fade overlay: one object with a renderer whose material has the texture's
	/// colour (black without one) at alpha 0. Called again, it returns the same object.
	/// </summary>
	public static GameObject CameraFadeAdd(Texture2D texture = null)
	{
		if (_cameraFade == null)
		{
			_cameraFade = new GameObject("iTween Camera Fade");
			_cameraFade.AddComponent<MeshRenderer>().sharedMaterial = new Material("iTween Camera Fade");
		}
		if (texture == null)
		{
			texture = CameraTexture(Color.black);
		}
		Material material = _cameraFade.renderer.sharedMaterial;
		material.mainTexture = texture;
		Color color = texture.GetPixel(0, 0);
		material.color = new Color(color.r, color.g, color.b, 0f);
		return _cameraFade;
	}

	public static Texture2D CameraTexture(Color color)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();
		return texture;
	}

	// The overlay starts at "amount" and clears.
	public static void CameraFadeFrom(Hashtable args)
	{
		if (_cameraFade != null) FadeFrom(_cameraFade, args);
	}

	// The overlay goes from where it is to "amount".
	public static void CameraFadeTo(Hashtable args)
	{
		if (_cameraFade != null) FadeTo(_cameraFade, args);
	}

	public static void CameraFadeDestroy()
	{
		if (_cameraFade != null)
		{
			Destroy(_cameraFade);
			_cameraFade = null;
		}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, bool isFrom)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._args = args;
		tween._kind = kind;
		tween._isFrom = isFrom;
		tween._time = args.Contains("time") ? ToFloat(args["time"]) : 1f;
		tween._delay = args.Contains("delay") ? ToFloat(args["delay"]) : 0f;
		tween._ease = args.Contains("easetype") ? ToEnum<EaseType>(args["easetype"]) : EaseType.easeOutExpo;
		tween._loop = args.Contains("looptype") ? ToEnum<LoopType>(args["looptype"]) : LoopType.none;
		// A "From" tween jumps to its given values at once, even while it waits for its delay.
		if (isFrom)
		{
			tween.TakeEnds();
			tween.Apply(0f);
		}
	}

	void Update()
	{
		if (_done) return;
		if (!_started)
		{
			_delay -= Time.deltaTime;
			if (_delay > 0f) return;
			_started = true;
			foreach (iTween other in GetComponents<iTween>())
			{
				if (other != this && other._started && !other._done && other._kind == _kind) other.Finish();
			}
			if (!_isFrom) TakeEnds();
		}
		_percent = _time > 0f ? Mathf.Min(1f, _percent + Time.deltaTime / _time) : 1f;
		Apply(Ease(_reverse ? 1f - _percent : _percent));
		if (_percent < 1f) return;
		if (_loop == LoopType.none)
		{
			Finish();
			SendCallback("oncomplete", _args["oncompleteparams"], _args.Contains("oncompleteparams"));
		}
		else
		{
			_percent = 0f;
			_reverse = _loop == LoopType.pingPong && !_reverse;
		}
	}

	void Finish()
	{
		_done = true;
		enabled = false;
		Destroy(this);
	}

	/// <summary>
	/// Reads where the tween starts (the object as it is) and ends (the arguments); a "From" tween
	/// runs the other way round.
	/// </summary>
	void TakeEnds()
	{
		switch (_kind)
		{
		case Kind.Move:
			_from = transform.position;
			_to = Target(_from, "position");
			break;
		case Kind.Scale:
			_from = transform.localScale;
			_to = Target(_from, "scale");
			break;
		case Kind.Rotate:
			_from = transform.eulerAngles;
			_to = Target(_from, "rotation");
			break;
		case Kind.Value:
			_from = new Vector3(ToFloat(_args["from"]), 0f, 0f);
			_to = new Vector3(ToFloat(_args["to"]), 0f, 0f);
			break;
		case Kind.Color:
			_renderers = GetComponentsInChildren<Renderer>();
			_fromColors = new Color[_renderers.Length];
			_toColors = new Color[_renderers.Length];
			for (int i = 0; i < _renderers.Length; i++)
			{
				Color color = _fromColors[i] = _renderers[i].material.color;
				if (_args.Contains("color"))
				{
					color = (Color)_args["color"];
				}
				else
				{
					color.a = ToFloat(_args.Contains("alpha") ? _args["alpha"] : _args["amount"]);
				}
				_toColors[i] = color;
			}
			break;
		}
		if (_isFrom)
		{
			Vector3 v = _from; _from = _to; _to = v;
			Color[] c = _fromColors; _fromColors = _toColors; _toColors = c;
		}
		if (_kind == Kind.Rotate)
		{
			_to = new Vector3(ShortWay(_from.x, _to.x), ShortWay(_from.y, _to.y), ShortWay(_from.z, _to.z));
		}
	}

	// The end angle nearest the start one, so the turn is never more than half a circle.
	static float ShortWay(float from, float to)
	{
		return from + Mathf.Repeat(to - from + 180f, 360f) - 180f;
	}

	Vector3 Target(Vector3 current, string key)
	{
		Vector3 target = _args.Contains(key) ? (Vector3)_args[key] : current;
		if (_args.Contains("x")) target.x = ToFloat(_args["x"]);
		if (_args.Contains("y")) target.y = ToFloat(_args["y"]);
		if (_args.Contains("z")) target.z = ToFloat(_args["z"]);
		return target;
	}

	// t is the eased fraction; spring overshoots past 1, so nothing here clamps it.
	void Apply(float t)
	{
		Vector3 v = _from + (_to - _from) * t;
		switch (_kind)
		{
		case Kind.Move: transform.position = v; break;
		case Kind.Scale: transform.localScale = v; break;
		case Kind.Rotate: transform.eulerAngles = v; break;
		case Kind.Value: SendCallback("onupdate", v.x, true); break;
		case Kind.Color:
			for (int i = 0; i < _renderers.Length; i++)
			{
				Color a = _fromColors[i], b = _toColors[i];
				if (_renderers[i] != null)
				{
					_renderers[i].material.color = new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
				}
			}
			break;
		}
	}

	// The named method on "<key>target" (default this object), by SendMessage.
	void SendCallback(string key, object argument, bool hasArgument)
	{
		string method = _args[key] as string;
		if (method == null) return;
		GameObject target = _args[key + "target"] as GameObject;
		if (target == null) target = gameObject;
		if (hasArgument)
		{
			target.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float p)
	{
		switch (_ease)
		{
		case EaseType.easeOutQuad: return p * (2f - p);
		case EaseType.easeInOutQuad: return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
		case EaseType.easeOutExpo: return p >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * p);
		// A damped wobble: past the end by about a quarter, settling exactly on it.
		case EaseType.spring: return 1f - Mathf.Cos(p * Mathf.PI * 4.5f) * (float)Math.Exp(-6f * p);
		default: return p;
		}
	}

	static float ToFloat(object value)
	{
		return Convert.ToSingle(value);
	}

	// An enum value, or its name as a string.
	static T ToEnum<T>(object value)
	{
		return value is string ? (T)Enum.Parse(typeof(T), (string)value, true) : (T)value;
	}
}
