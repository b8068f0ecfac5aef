/*
 * Starts App Center analytics and crash reporting, passing the key as the Android platform secret
 * in the form android={key}.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace SplitTheBill.Android
{
    static class HockeyAppInitializer
    {
        public const string AppKey = "APP_CENTER_APP_SECRET";
        
        public static void Init(Application application)
        {
            AppCenter.Start($"android={AppKey}", typeof(Analytics), typeof(Crashes));
        }
    }
}
