// Stand-in for the Unity engine (not Unity's code): AudioSource that plays nothing. It keeps the
// volume and whether it was started (Play) or stopped (Stop); without clips a started source stays
// "playing" until Stop.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		bool playing;

		public bool isPlaying => playing;

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
}
