// Stand-in for Google Mobile Ads (Android.Gms.Ads) and App Center: ads never load a real ad, and
// App Center calls are written to the console.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context)
        {
        }
    }

    public class AdSize
    {
        public static AdSize Banner { get; } = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }
    }

    public class AdView : Views.View
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        /// <summary>
        /// No ad is ever loaded, so the listener is never told of one.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
        }
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Console.WriteLine($"[App Center] start {string.Join(", ", Array.ConvertAll(services, service => service.Name))}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.WriteLine($"[App Center] event {name}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine($"[App Center] error {exception}");
        }
    }
}
