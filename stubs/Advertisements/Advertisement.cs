// Stand-in for the video-ad service: an ad is always ready, is logged instead of played, and
// finishes, unless a test has asked for another result for the next one.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Debug.Log("[video ad] " + placementId + ": " + result);
			showOptions.resultCallback(result);
		}
	}
}
