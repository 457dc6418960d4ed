// Stand-in for Unity Ads (an ad service, not rebuilt): ready once initialised; an ad that is shown
// prints a line and always ends as watched.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static bool allowPrecache;
		public static bool isSupported => true;

		public static void Initialize(string appId) => isInitialized = true;

		public static bool isReady() => isInitialized;

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("ad shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
