// Stand-in for Unity Ads (not the real service): no ad network is reached and no ad is shown.
// An ad is always ready, and showing one reports at once that it was watched to the end
// (ShowResult.Finished), so the game's rewarded and random ads run their whole flow here.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId = null)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ads: placement '" + placementId + "' shown (stand-in, no ad): Finished");
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
