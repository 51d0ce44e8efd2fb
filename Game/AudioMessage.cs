using UnityEngine;

/// <summary>
/// What FTAudioManager.Play hands back: the source playing the clip and its channel, for StopChannel.
/// </summary>
public class AudioMessage
{
	public AudioSource	SoundSource;
	public int			ChannelId;
}
