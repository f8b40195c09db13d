// Stand-in for the Unity Ads service: Initialize only marks it initialized; no ad is ever shown.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported {
			get { return true; }
		}

		public static bool isInitialized { get; private set; }
		public static bool allowPrecache { get; set; }

		public static void Initialize (string appId, bool testMode) {
			isInitialized = true;
		}
	}
}
