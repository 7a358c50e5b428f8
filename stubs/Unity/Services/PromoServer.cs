// Stand-in for the engine's WWW download (UnityEngine.WWW), used only for the game maker's
// promo-code server (CheatManager). That server is the maker's and is not rebuilt here: the
// stand-in calls no address and always refuses at once, with no text, so every promo code is
// reported as not accepted.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Yielded from a coroutine it waits for nothing (the answer is already there): as an
	/// IEnumerator it has no step to run.
	/// </summary>
	public class WWW : IEnumerator, IDisposable
	{
		public WWW(string url)
		{
			Debug.Log("Promo server: request to " + url + " refused (stand-in, no address called)");
		}

		public string text { get { return string.Empty; } }

		public void Dispose() { }

		object IEnumerator.Current { get { return null; } }

		bool IEnumerator.MoveNext() { return false; }

		void IEnumerator.Reset() { }
	}
}

namespace UnityEngine.Networking
{
	/// <summary>
	/// Nothing in the scripts calls into this namespace; CheatManager.cs and InGameManager.cs only
	/// name it in a using. This empty class makes the namespace exist.
	/// </summary>
	public static class NetworkingPlaceholder
	{
	}
}
