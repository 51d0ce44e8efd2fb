// Stand-in for UnityEngine's audio: AudioClip, AudioSource, AudioListener, as data with time (engine not available here).
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public partial class AudioClip : Object
	{
		/// <summary>
		/// Unity gives clips no public constructor; here a clip is only a name and a length.
		/// </summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; private set; }
	}

	public static partial class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, maxDistance = 500f, minDistance = 1f;
		public bool loop, mute, playOnAwake = true;
		public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
		float _started, _played;
		bool _playing, _paused;

		internal override void Awaken()
		{
			base.Awaken();
			if (playOnAwake && enabled && clip != null) Play();
		}
		float Position { get { return _played + (_playing && !_paused ? (Time.time - _started) * System.Math.Abs(pitch) : 0f); } }
		// seconds into the clip
		public float time { get { return isPlaying ? (loop && clip.length > 0f ? Position % clip.length : Position) : 0f; } set { _played = value; _started = Time.time; } }
		// playing until the clip's length has passed, or forever while looping
		public bool isPlaying
		{
			get
			{
				if (_playing && !_paused && !loop && (clip == null || Position >= clip.length)) { _playing = false; _played = 0f; }
				return _playing && !_paused;
			}
		}
		public void Play()
		{
			if (clip == null) return;
			if (_paused && _playing) { _paused = false; _started = Time.time; return; }
			_playing = true; _paused = false; _played = 0f; _started = Time.time;
			// No sound plays here: Play prints the clip's name and only tracks elapsed time
			// against Time.time.
			Engine.Print("sound " + clip.name);
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) Engine.Print("sound " + clip.name); }
		public void Stop() { _playing = _paused = false; _played = 0f; }
		public void Pause() { if (isPlaying) { _played = Position; _paused = true; } }
	}
}
