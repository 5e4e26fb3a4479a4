/*
 * Wraps an Android Java purchase object for the shared ICustomInAppPurchase interface, forwarding
 * each property read and method call to it through AndroidJavaObject.Call.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    class CustomInAppPurchase : ICustomInAppPurchase
    {
        AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase)
        {
            this.purchase = purchase;
        }

        public string ProductId
        {
            get
            {
                return purchase.Call<string>("getProductId");
            }
        }

        public void RecordResolution(PurchaseResolutionType resolution)
        {
            // The resolution enum is passed to Java as its int value.
            purchase.Call("recordResolution", (int)resolution);
        }
    }
}
