// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here: isSupported is
// false unless a caller sets it, and Show answers Failed through the result callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get; set; }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;

		public static void Show(string placementId, ShowOptions showOptions) =>
			showOptions?.resultCallback?.Invoke(ShowResult.Failed);
	}
}
