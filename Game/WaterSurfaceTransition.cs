/*
 * Moves an emitter to this object's height, but keeps it at least waterGrimeEmitterEllipsoidSize
 * below the water height read once in Awake.
 */
using UnityEngine;

public class WaterSurfaceTransition : MonoBehaviour 
{
	public GameObject waterGrimeEmitter;
	
	public float waterRolloff = 4f;
	public float waterGrimeEmitterEllipsoidSize = 40f;
	
	Transform _transform;
	Transform _waterGrimeEmitterTransform;
	
	float _waterSurface;
	
	public float WaterSurface 
	{
		get { return _waterSurface; }
	}
	
	// Use this for initialization
	void Awake () 
	{
		_transform = transform;
		_waterGrimeEmitterTransform = waterGrimeEmitter.transform;
		
		GameObject go = GameObject.FindGameObjectWithTag("WaterSurface");
		if(go)
		{
			_waterSurface = go.transform.position.y;
		}
		else
		{
			_waterSurface = 100000000f;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// With the water at 0 and a size of 40, an object at -50 puts the emitter at -50, and one
		// at -30 pins it to -40. The x and z values are kept.
		if(_transform.position.y + waterGrimeEmitterEllipsoidSize >= _waterSurface)
		{
			Vector3 pos = _waterGrimeEmitterTransform.position;
			pos.y = _waterSurface - waterGrimeEmitterEllipsoidSize;
			_waterGrimeEmitterTransform.position = pos;
		}
		else
		{
			Vector3 pos = _waterGrimeEmitterTransform.position;
			pos.y = _transform.position.y;
			_waterGrimeEmitterTransform.position = pos;
		}
	}
}
