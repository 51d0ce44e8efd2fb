/*
 * Evaluates a Catmull-Rom spline through the knot array and registers it by name in a static
 * lookup that GetPath reads. Awake builds a table that maps evenly spaced arc-length fractions to
 * curve parameters. Each method ending in D takes such a fraction s, converts it with GetT, and
 * then calls the matching parameter-based method. The first and last knots only shape the ends, so
 * the curve runs from knots[1] to knots[Length-2] and needs at least four knots.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Catmull-Rom path.
/// </summary>
[AddComponentMenu("Derrick/CRPath")]
public class CRPath : MonoBehaviour
{
    //path properties
    public bool closedLoop;
    /// <summary>
    /// Estimated total length, in the units of the knots, taken from arcLengthResolution chords.
    /// CalculateCurve sets it and then uses it to scale arc-length targets.
    /// </summary>
    public float pathLength;
    [System.NonSerialized]
    public float[] reparameterisedTable;
    public bool initialized;
    public int knotCount;
    public string pathName = string.Empty;
    public Vector3 editorPosition;

    //path draw properties
    public bool planar = true;
    public Color pathColor = Color.cyan;
    public int drawResolution = 50;

    //path data properties
    public Vector3[] knots = new Vector3[]
                             	{
                             		Vector3.up*4f - Vector3.right*4f,
                             		Vector3.up*4f + Vector3.zero,
                             		Vector3.up*10f + Vector3.right*4f,
                             		Vector3.up*10f + Vector3.right*8f
                             	};

    /// <summary>
    /// Matched to knots by index. GetMetadata reads only indices 1 to knots.Length - 3, so this
    /// array must be at least knots.Length - 2 long; with the default four knots it always returns
    /// "Start".
    /// </summary>
    public string[] knotMetadata = new string[] 
                                   { 
                                    string.Empty, 
                                    "Start", 
                                    string.Empty, 
                                    string.Empty 
                                };
    public bool lockToTransform = true;

    //path accuracy (per curve)
    public int arcLengthResolution = 50; //increased for accuracy thru v0.9.31024
    /// <summary>
    /// CalculateCurve costs up to (reparameteriseResolution + 1) × reparameteriseIterations ×
    /// arcLengthResolution GetPoint calls, which is 201 × 30 × 50 = 301,500 with the defaults.
    /// </summary>
    public int reparameteriseResolution = 200;
    public int reparameteriseIterations = 30;

    /// <summary>
    /// Shared by every CRPath and keyed by PathName.
    /// </summary>
    public static Dictionary<string, CRPath> paths = new Dictionary<string, CRPath>();

    public static bool displayVelocity = false;
    public static bool displayAccleration = false;

    public string PathName
    {
        // An empty pathName falls back to the GameObject name, so unnamed paths on objects with
        // the same name collide in the registry.
        get { return pathName == string.Empty ? gameObject.name : pathName; }
    }

    void Awake()
    {
        //mustbe done in awake to get proper reset/destroy behavior across scenes
        reparameterisedTable = null;
        // Because the table is set to null first, CalculateCurve allocates it at the current
        // resolution. GetT and every D method need this call to have run.
        CalculateCurve();

        // A duplicate name is logged and left unregistered, so GetPath keeps returning the first
        // path with that name.
        if (paths.ContainsKey(PathName))
        {
            Debug.LogError("Path name already exists: " + PathName);
        }
        else
        {
            paths.Add(PathName, this);
        }
    }

    void OnDestroy()
    {
        // The identity check stops a destroyed duplicate from removing the path that holds the
        // name.
        if (paths.ContainsKey(PathName) && paths[PathName] == this)
        {
            paths.Remove(PathName);
        }
    }

	void OnDrawGizmosSelected()
	{
		DrawPath(true);
	}
	
	void OnDrawGizmos()
	{
		DrawPath(false);
	}

	/// <summary>
	/// Samples at even steps of the curve parameter, not of arc length. Velocity and acceleration
	/// lines appear only when the object is selected and the static toggles are on.
	/// </summary>
	void DrawPath(bool differentials = false)
	{
		float inc = drawResolution;
		Vector3 current = GetPoint(0.0f);
		for(float i = 1.0f; i <= inc; i++)
		{
			float t = i / inc;
			Vector3 next = GetPoint(t);
			Gizmos.color = pathColor;
			Gizmos.DrawLine(current, next);

			if(differentials)
			{
				if(displayVelocity)
				{
					Gizmos.color = Color.blue;
					Gizmos.DrawLine(next, next + GetVelocity(t));
				}
				if(displayAccleration)
				{
					Gizmos.color = Color.yellow;
					Gizmos.DrawLine(next, next + GetAcceleration(t));	
				}
			}
			
			current = next;
		}

        // The outer knots of an open path are not on the curve, so grey lines link each of them to
        // the curve's end point next to it.
        if (!closedLoop)
        {
			//draw direction arrows
    		Gizmos.color = Color.grey;
			Gizmos.DrawLine(knots[0], knots[1]);
    		Gizmos.DrawLine(knots[knots.Length-2], knots[knots.Length-1]);
        }
	}

    /// <summary>
    /// A name for the Knot
    /// </summary>
    /// <returns>The Knot 'knotName'</returns>
    /// <param name="t">The knot on ths curve.</param>
    public string GetMetadata(float t)
    {
        int connections = knots.Length - 3;
        int currentKnot = Mathf.Min(Mathf.FloorToInt(t * connections), connections - 1);

        return knotMetadata[1 + currentKnot];
    }

    public int GetKnot(float t) 
    {
        int connections = knots.Length - 3;
        // Returns the knot that starts t's segment, from 1 to knots.Length - 3.
        return 1 + Mathf.Min(Mathf.FloorToInt(t * connections), connections - 1);
    }

    public string GetMetadataD(float s)
    {
        return GetMetadata(GetT(s));
    }

    public int GetKnotD(float s)
    {
        return GetKnot(GetT(s));
    }

    public Vector3 GetPoint(float t)
    {
        t = Mathf.Clamp01(t);
        int connections = knots.Length - 3;
        float scaled = connections;
        // The cap keeps t = 1 in the last segment. With 6 knots (3 segments), t = 0.5 gives
        // segment 1 at local t 0.5, and t = 1 gives segment 2 at local t 1.
        int currentKnot = Mathf.Min(Mathf.FloorToInt(t * scaled), connections - 1);

        t = t * scaled - currentKnot;

        Vector3 p0 = knots[currentKnot];
        Vector3 p1 = knots[currentKnot + 1];
        Vector3 p2 = knots[currentKnot + 2];
        Vector3 p3 = knots[currentKnot + 3];

        // Yields p1 at local t 0 and p2 at local t 1, so neighbouring segments meet at the shared
        // knots.
        return 0.5f * ((-p0 + 3 * p1 - 3 * p2 + p3) * (t * t * t)
           + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (-p0 + p2) * t + 2 * p1);
    }

    public Vector3 GetVelocity(float t)
    {
        t = Mathf.Clamp01(t);
        int connections = knots.Length - 3;
        float scaled = connections;
        int currentKnot = Mathf.Min(Mathf.FloorToInt(t * scaled), connections - 1);
        t = t * scaled - currentKnot;

        Vector3 p0 = knots[currentKnot];
        Vector3 p1 = knots[currentKnot + 1];
        Vector3 p2 = knots[currentKnot + 2];
        Vector3 p3 = knots[currentKnot + 3];

        // Derivative of GetPoint's cubic with respect to the local segment parameter, so it is not
        // multiplied by the segment count.
        return 1.5f * (-p0 + 3 * p1 - 3 * p2 + p3) * (t * t) + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t + 0.5f * p2 - 0.5f * p0;
    }

    public Vector3 GetAcceleration(float t)
    {
        t = Mathf.Clamp01(t);
        int connections = knots.Length - 3;
        float scaled = connections;
        int currentKnot = Mathf.Min(Mathf.FloorToInt(t * scaled), connections - 1);
        t = t * scaled - currentKnot;

        Vector3 p0 = knots[currentKnot];
        Vector3 p1 = knots[currentKnot + 1];
        Vector3 p2 = knots[currentKnot + 2];
        Vector3 p3 = knots[currentKnot + 3];

        return 2 * p0 - 5 * p1 + 4 * p2 - p3 + 3 * (-p0 + 3 * p1 - 3 * p2 + p3) * t;
    }

    public Vector3 GetHeading(float t)
    {
        return GetVelocity(t).normalized;
    }

    public Vector3 GetPointD(float s)
    {
        return GetPoint(GetT(s));
    }

    public Vector3 GetVelocityD(float s)
    {
        return GetVelocity(GetT(s));
    }

    public Vector3 GetAccelerationD(float s)
    {
        return GetAcceleration(GetT(s));
    }

    public Vector3 GetHeadingD(float s)
	{
        return GetVelocity(GetT(s)).normalized;
	}

    public float GetArcLength(float s)
    {
        // Here s is a curve parameter, not an arc-length fraction. Each call resamples from zero,
        // so the cost is the same for every s.
        float res = arcLengthResolution;
        float length = 0;
        Vector3 previous = GetPoint(0.0f);
        for(float i = 1.0f; i <= res; i++)
        {
            float t = i * s / res;
            Vector3 next = GetPoint(t);
            length += Vector3.Distance(next, previous);
            previous = next;
        }

        return length;
    }

    /// <summary>
    /// Returns the position along a curve with constant velocity for a given scalar
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public float GetT(float s)
    {
        s = Mathf.Clamp01(s);
        // With 200 steps, s = 0.3025 gives floatIndex 60.5 and the midpoint of entries 60 and 61.
        // s = 1 lands on index 200, which has no next entry, so 1 is returned.
        float floatIndex = s * reparameteriseResolution;
        int intIndex = Mathf.FloorToInt(floatIndex);
        float curr, next;
        if (intIndex != reparameteriseResolution)
        {
            curr = reparameterisedTable[intIndex];
            next = reparameterisedTable[intIndex + 1];
        }
        else
        {
            return 1f;
        }

        //Linear interpolation
        return curr + (next - curr) * (floatIndex - intIndex);
    }

    private float GetReparametrizedT(float s)
    {
        float err = 0;
        float t = s;
        // Searches for the parameter whose arc length is fraction s of pathLength, starting from t
        // = s.
        s *= pathLength;

        for (int i = reparameteriseIterations; i > 0; i--)
        {
            err = GetArcLength(t) - s;
            // The 0.02 tolerance is absolute, in the units of the knots.
            if (Mathf.Abs(err) < 0.02f)
            {
                //Increased cimpatible with arc length resolution increase
                return t;
            }
            Vector3 d = GetVelocity(t);
            // Steps by error over speed, divided by 1 on the first pass, 2 on the second and so
            // on, so later corrections shrink. Clamping keeps t on the curve.
            t -= err / d.magnitude / (reparameteriseIterations - i + 1);
            t = Mathf.Clamp01(t);
        }

        Debug.LogWarning(PathName + " - Excessive iterations. Final distance error: " + err + " >>> Increase Reparameterise Iterations or adjust control points or curve");

        return t;
    }

    //Create a table of descrete parameter values that correspond in linear steps to ARCLINELENGTH intervals.
    //I can use this table to interpolate and "guess" at a t value that matches with an arclinelength on the curve
    //The larger the step resolution, the more accurate the guess.
    public void CalculateCurve()
    {
        // An existing table is kept, so changing reparameteriseResolution needs the table reset to
        // null, as Awake does.
        if (reparameterisedTable == null)
        {
            reparameterisedTable = new float[reparameteriseResolution + 1];
        }

        // Must be set before the loop, because GetReparametrizedT scales its target by it.
        pathLength = GetArcLength(1f);

        float count = 0;
        for (int i = 0; i <= reparameteriseResolution; i++)
        {
            float u = count / reparameteriseResolution;
            reparameterisedTable[i] = GetReparametrizedT(u);
            count++;
        }
    }

    public static CRPath GetPath(string name)
    {
        CRPath path;
        paths.TryGetValue(name, out path);
        // The error is logged and null is returned when the name is missing, so callers must check
        // the result.
        if(!path)
        {
            Debug.LogError("Path does not exist: " + name);
        }
        return path;
    }
}
