using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    readonly string[] validSkus = new string[] { "android.test.purchased" };

    #region IInAppPurchaseHandler implementation

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        // FinishPurchase is called before the message is set, for every finished result.
        result.FinishPurchase();
        GoogleMobileAdsDemoScript.OutputMessage = "Purchase Succeeded! Credit user here.";
    }

    /*Don't remove it https://developers.google.com/mobile-ads-sdk/docs/admob/advanced#complete_a_purchase */
    public bool IsValidPurchase(string sku)
    {
        // Exact, case-sensitive match. Null or any unlisted sku returns false.
        foreach (var validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }
        return false;
    }

    public string AndroidPublicKey
    {
        // This public key is for testing purposes only, it must be nulled out before uploading to the Android Market.
        get { return null; }
    }


    #endregion
}
