/*
 * Shows timed subtitles against a clock that starts at StartSubtitles and leaves out paused time.
 * Each frame, Update compares that clock with TimingsIn and TimingsOut for the next pending index
 * and shows the localized line or clears the text. The two index cursors advance independently, at
 * most one step each per frame.
 */
using UnityEngine;

public class SubtitleManager : MonoBehaviour {
	
	
	public SpriteText SubText;
	public Locale.L [] SubTitles = new Locale.L[] {};
	
	private float _startTime;
	private int _subInIndex;
	private int _subOutIndex;
	private bool _isPlaying;
	
	private float _totalPauseTime;
	private float _pauseStartTime;
	
	/// <summary>
	/// Index i of TimingsIn, TimingsOut and SubTitles describes the same line, and both timing
	/// arrays need at least SubTitles.Length entries.
	/// </summary>
	public float [] TimingsIn = new float[]{8.0f, 9.5f, 10.6f, 12.5f, 14.7f, 16.0f, 18.5f, 20.5f, 21.7f, 23.7f, 28.0f, 31.0f, 34.0f, 37.0f, 39.0f, 40.5f, 43.5f, 45.5f, 48.0f, 50.2f};
	public float [] TimingsOut = new float[]{9.0f, 10.5f, 11.6f, 14.5f, 15.7f, 17.5f, 20.0f, 21.5f, 23.3f, 27.0f, 30.0f, 32.0f, 35.0f, 38.0f, 40.0f, 42.5f, 44.5f, 47.5f, 50.0f, 52.5f};
	
	
	
	// Use this for initialization
	void Start () {
		_subInIndex = _subOutIndex = 0;
	}
	
	/// <summary>
	/// Seconds since StartSubtitles minus total pause time. For example, starting at 100 with 5
	/// seconds paused gives 8.2 at time 113.2, which passes TimingsIn[0] = 8.0.
	/// </summary>
	public float SubTime{
		get{
			return Time.time - _totalPauseTime - _startTime;
		}
	}
	
	public void StartSubtitles(){
		
		_startTime = Time.time;	
		_isPlaying = true;
	}
	
	public void PauseSubtitles(bool shouldPause){
		
		// No subtitle goes in or out while the movie is paused.
		_isPlaying = !shouldPause;
		if(shouldPause){
			
			_pauseStartTime = Time.time + 1.0f;
			
		}else{
			
			float pauseLength = Time.time - _pauseStartTime;
			_totalPauseTime += pauseLength;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//Get Subtitell In
		if(_subInIndex < SubTitles.Length && _isPlaying && SubTime > TimingsIn[_subInIndex]) {
		
			DisplaySubtitle(_subInIndex);
			_subInIndex++;
		}
		
		//Get Subtitell Out
		if(_subOutIndex < SubTitles.Length && _isPlaying && SubTime > TimingsOut[_subOutIndex]) {
		
			HideSubtitles();
			
			_subOutIndex++;
		}
		
	}
	
	void DisplaySubtitle(int subInd){
		
		SubText.Text = Locale.Text(SubTitles[subInd]);
	}
	
	void HideSubtitles(){
		
		SubText.Text = string.Empty;
		
	}
}
