// Stand-in for the Google Mobile Ads plugin's in-app purchase API. Billing answers unpaid: nothing
// here ever reports a purchase; only a test's own call does.
using UnityEngine;

namespace GoogleMobileAds.Common {

	public interface IInAppPurchaseResult {
		void FinishPurchase ();
	}

	public interface IInAppPurchaseHandler {
		void OnInAppPurchaseFinished (IInAppPurchaseResult result);
		bool IsValidPurchase (string sku);
		string AndroidPublicKey { get; }
	}
}

/// <summary>The plugin's sample script, which shows the handler's messages.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static string OutputMessage { get; set; }
}
