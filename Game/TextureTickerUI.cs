/*
 * Same time-based material cycling as TextureTicker but with no game-state check, so it also runs
 * outside play.
 */
using UnityEngine;

public class TextureTickerUI : MonoBehaviour
{
	public Material[] materials;
	
	private bool _stopAni;
	
	public float changeInterval = 0.33f;

	public bool loopAni = true;

	private float _lastIndex = -1;
	private float _startTime;
	
	
	public bool StopAni
	{
		set
		{
			_stopAni = value;
		}
	}
	
	
	private void Start()
	{
	
		_startTime = FTCore.Instance.Time;
		
	}

	private void Update()
	{
		if(_stopAni){ return; }
		
		int frame = (int) ((FTCore.Instance.Time - _startTime) / changeInterval);

		// Limits the animation to the dimensions
		frame %= materials.Length;

		if ((frame == _lastIndex) || (frame < 0) || (frame >= materials.Length))
		{
			return;
		}
		
		renderer.sharedMaterial = materials[frame];
		if(materials[frame] == null)
		{
			renderer.enabled = false;
		}
		else
		{
			renderer.enabled = true;
		}
		
		_lastIndex = frame;

		if(frame == (materials.Length - 1) && !loopAni)
		{
			_stopAni = true;
		}
	}

	public void ResetTicker()
	{
		// Clearing _lastIndex makes the current frame be applied again even if unchanged.
		_lastIndex = -1;
		_stopAni = false;
	}

}
