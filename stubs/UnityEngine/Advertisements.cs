// Stand-in for Unity Ads (the old 1.x API): every platform is supported, a zone is ready once Initialize
// was called, and Show plays nothing and reports the video watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		static Advertisement()
		{
			Engine.Resetting += Drop;
		}

		static void Drop()
		{
			initialized = false;
		}

		public static bool isSupported { get { return true; } }

		public static bool isInitialized { get { return initialized; } }

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("[ads] Unity Ads initialized for game " + appId + (testMode ? " in test mode" : ""));
		}

		public static bool IsReady(string zoneId)
		{
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (!IsReady(zoneId))
			{
				Console.WriteLine("[ads] video " + zoneId + " not ready: nothing shown");
				return;
			}
			Console.WriteLine("[ads] video " + zoneId + " shown and watched to the end");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
