using UnityEngine;

public class DerrickAni : MonoBehaviour {

	public string PS3MoviePath;
	public bool isAutoPlay;

	//be sure that we have a dynamic texture to display the video on...
	public MovieTexture movTexture;					

	//To be able to play streaming videos we need an audio source...
	public AudioSource movSource;
	// Use this for initialization
	void Start () {
		//Assign the video texture to the dynamic render texture
		renderer.material.mainTexture = movTexture;					
		
		// The texture is stopped first so playback always restarts from the beginning when
		// PlayAnimation runs.
		movTexture.Stop();
		PlayAnimation();
	}
	
	public void PlayAnimation(){
			
		Debug.Log("Play animation");
		movTexture.Play();
		// The audio source takes the movie's own audio clip, so sound only exists once a
		// MovieTexture is assigned.
		movSource.clip = movTexture.audioClip;
		movSource.Play();
	}
	
	public float AniDuration
	{
		get
		{
			return movTexture.duration;	
		}
	}
	
	public void StopAnimation(){		
	}
	
	public void PauseAnimation(bool shouldPause){			
	}

}
