/*
 * Swaps a renderer through a list of materials at a fixed interval timed on FTCore's clock from
 * Start. It advances only while playing or on a disaster level, and with noAutoPlay waits for
 * PlayTicker.
 */
using UnityEngine;

public class TextureTicker : MonoBehaviour {

	public Material[] materials;
	public bool noAutoPlay;
	private bool _stopAni;
	
  public float changeInterval = 0.33f;
	
	public bool loopAni = true;
	
  private float _lastIndex = -1;
	private float _startTime;
	
	private RenderQueue _renderQueue;

  void Start()
  {
		if(noAutoPlay)
		{
			_stopAni = true;
		}
		
	  _startTime = FTCore.Instance.Time;
	 
		_renderQueue = GetComponent<RenderQueue>();
  }

  void Update()
  {
		if(_stopAni){ return; }
		
	  if(!GameManager.Instance)
	  {
		  return;
	  }
		
		if((materials.Length == 0))
		{
			return;
		}

		if(!GameManager.Instance.IsDisasterLevel && GameManager.Instance.State != GameManager.States.Playing)
		{
			return;
		}
		
		// With 0.33 s per frame and 1.0 s elapsed, 1.0/0.33 = 3.03 gives frame 3, then wrapped by
		// the material count.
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
		
	  if(_renderQueue != null)
	  {
		  _renderQueue.ForceRenderQueue();
	  }
		
	  // PlayTicker resumes at the current time's frame, not the first.
	  if(frame == (materials.Length - 1) && !loopAni)
	  {
		  _stopAni = true;
	  }
  }

  public void resetTick()
  {
  }

	public void PlayTicker()
	{
		_stopAni = false;
	}

}
