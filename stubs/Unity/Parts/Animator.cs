// Stand-in for the Unity engine (not Unity's code): Animator without animation assets.
// SetTrigger starts a "state" that lasts 0.5 s of game time (Time.time); while it lasts,
// GetCurrentAnimatorStateInfo(0).IsName(any name) is true, afterwards false. This is enough for the
// scripts that wait for a panel or fade animation to start and then to finish.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// How long every triggered state lasts, in seconds of game time.
		public const float StateLength = 0.5f;

		float stateEnd = float.NegativeInfinity;
		string lastTrigger;

		public void SetTrigger(string name)
		{
			lastTrigger = name;
			stateEnd = Time.time + StateLength;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(Time.time < stateEnd, lastTrigger);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly bool playing;
		readonly string trigger;

		internal AnimatorStateInfo(bool playing, string trigger)
		{
			this.playing = playing;
			this.trigger = trigger;
		}

		// No state names are known here: any name matches while a triggered state lasts.
		public bool IsName(string name) => playing;

		public override string ToString() => playing ? "playing (" + trigger + ")" : "idle";
	}
}
