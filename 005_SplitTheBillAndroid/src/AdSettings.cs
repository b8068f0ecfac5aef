/*
 * Supplies AdMob identifiers and the ads on/off switch to shared code; constructing it initializes
 * the Mobile Ads SDK with the given context.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SplitTheBill.Infrastructure;

namespace SplitTheBill.Android
{
    public class AdSettings : IAdSettings
    {
        public string AdMobAppId { get; } = "ca-app-pub-0000000000000000~0000000000";
        public string BlockId { get; } = "ca-app-pub-0000000000000000/0000000000";
        public string TestBlockId { get; } = "ca-app-pub-3940256099942544/6300978111";

        public AdSettings(Context context)
        {
            MobileAds.Initialize(context);
        }

        /// <summary>
        /// Recomputed on every read: ads turn on once the device's local date reaches a fixed
        /// calendar date.
        /// </summary>
        public bool ShowAdsEnabled => DateTime.Now.Date >= new DateTime(2019, 3, 1);
    }
}
