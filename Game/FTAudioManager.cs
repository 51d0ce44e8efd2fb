/*
 * Keeps a fixed pool of AudioSource channels, created as children in Awake, and plays clips on
 * them at world positions. Play asks GetFreeChannel for a channel, configures and starts it, and
 * returns an AudioMessage holding the source and its index. A separate looping flag per channel
 * keeps a looping sound from being reused until StopChannel or resetAllChannels clears that flag.
 * In debug builds the channel objects are renamed continually to show their state.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("ZalsaLix/FTAudioManager")]

public class FTAudioManager : FTObject {
    /// <summary>
    /// Read in Awake to size the pool, and every loop over the channels uses it, so it must not
    /// change after Awake.
    /// </summary>
    public int channelsNo = 32;
	private List<AudioSource> audioChannels;
	/// <summary>
	/// Index of the channel Play used last; GetFreeChannel skips it, so two calls in a row never
	/// share a channel.
	/// </summary>
	private int _lastUsedChannel = 0;
	
	private bool[] loopingChannels;
	
	//----------------------------
    // built in methods
    // 
	// ---------------------------
	
	void Awake () {
		
		
		audioChannels  = new  List<AudioSource>(channelsNo);
		
		loopingChannels = new bool[channelsNo];
		
		for (int i = 0; i<channelsNo; i++){
			GameObject audioGO = new GameObject();
			AudioSource newSource = audioGO.AddComponent<AudioSource>();
			newSource.playOnAwake = false;
			newSource.rolloffMode = AudioRolloffMode.Logarithmic;
			newSource.maxDistance = 3f;
			audioGO.transform.parent = transform;
			audioChannels.Add( newSource);
			loopingChannels[i] = false;
			
		}
		
		_lastUsedChannel = 0;
		
		if(Debug.isDebugBuild)
		{
			DebugMonitorChannels();	
		}
    }
   
	
	//----------------------------
    // Public methods
    // 
	// ---------------------------
	
	public AudioMessage Play(AudioClip clip, Vector3 position){
		
		return Play(clip, position, 1f, 1f, false);
	}
	
	public AudioMessage Play(AudioClip pClip, Vector3 pPosition, float pVolume, float pPitch, bool pLoop){
		
		if(pClip == null)
		{
			return null;
		}
		
		int freeChannel = GetFreeChannel();
		
		if(freeChannel == -1){
			return null;
		
		}
		
		_lastUsedChannel = freeChannel;
		
		AudioSource src =  audioChannels[freeChannel];
		
		src.transform.position = pPosition;
		
		src.clip = pClip;
		
		src.volume = pVolume;
		
		src.pitch = pPitch;
		
		src.loop = pLoop;
		
		loopingChannels[freeChannel] = pLoop;
		
		src.Play();
		
		AudioMessage returnValue = new AudioMessage();
		returnValue.SoundSource = src;
		returnValue.ChannelId = freeChannel;
		return returnValue;
	}
	
	
	//----------------------------
    // Private methods
    // 
	// ---------------------------
	private int GetFreeChannel(){
		
		// The first pass prefers an idle, non-looping channel, and the second takes any
		// non-looping one, cutting off whatever it was playing. For example, with last used 0,
		// channel 1 playing and channel 2 idle, the result is 2; -1 comes back only when every
		// other channel loops.
		int freeChannelIndex = 0;
		
		
		//Loop trough all channels, and find one that is not busy playing and does not loop
		for (freeChannelIndex = 0; freeChannelIndex<channelsNo; freeChannelIndex++){
			
			AudioSource src = audioChannels[freeChannelIndex];
			bool isLooping = loopingChannels[freeChannelIndex];
			
			if(!src.isPlaying && !isLooping && freeChannelIndex != _lastUsedChannel)
			{
				return freeChannelIndex;
			}			
		}
		
		//loops trough all channels and picks any
		for (freeChannelIndex = 0; freeChannelIndex<channelsNo; freeChannelIndex++){
			
			bool isLooping = loopingChannels[freeChannelIndex];
			
			if(!isLooping && freeChannelIndex != _lastUsedChannel)
			{
				return freeChannelIndex;
			}
		}
		
		return -1;

	}
	
	public void StopChannel(int chId){
		
		// Only looping channels are stopped here; a one-shot sound on chId plays on.
		if(loopingChannels[chId] == true){
			audioChannels[chId].Stop();
			loopingChannels[chId] = false;
		}
		
		
	}
	
	public void resetAllChannels(){
		
		for (int i = 0; i<channelsNo; i++){
			audioChannels[i].Stop();
			audioChannels[i].loop = false;
			loopingChannels[i] = false;
		}
	}
	
	
	private void DebugMonitorChannels(){
		
		for (int i = 0; i<channelsNo; i++){
			if(audioChannels[i].isPlaying == false && loopingChannels[i] == false)
			{
				audioChannels[i].name = "Audio Channel "+i;
			}
			else if(audioChannels[i].isPlaying == false && loopingChannels[i] == true)
			{
				audioChannels[i].name = "Audio Channel "+i + " (" + audioChannels[i].clip.name + ")"+"[looping but not playing]";
			}
			else if(loopingChannels[i] == true)
			{
				audioChannels[i].name = "Audio Channel "+i + " (" + audioChannels[i].clip.name + ")"+"[looping]";
			}
			else
			{
				audioChannels[i].name = "Audio Channel "+i + " (" + audioChannels[i].clip.name + ")";
			}
		}
		
		// Reschedules itself every 0.01 seconds, so the names follow channel state for as long as
		// the object lives.
		Invoke("DebugMonitorChannels", 0.01f);
	}
	
}
