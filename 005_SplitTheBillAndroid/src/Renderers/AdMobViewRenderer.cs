/*
 * Shows an AdMobView as a Google Mobile Ads banner, and only when the app's ad settings allow ads.
 * When an element attaches, the renderer builds the AdView, sets it as the native control and
 * queues the ad request for the main thread. Dispose sets a flag that the queued request checks,
 * so no load starts once the renderer is gone. Changes to the ad unit id go to the native view,
 * and a load listener makes the element visible once an ad arrives.
 */
using Android.Content;
using Android.Gms.Ads;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using SplitTheBill.Infrastructure;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdMobView), typeof(AdMobViewRenderer))]

namespace SplitTheBill.Android.Renderers
{
    public class AdMobViewRenderer : ViewRenderer<AdMobView, AdView>
    {
        /// <summary>
        /// Dispose writes this flag and the queued load callback reads it; that callback can run
        /// after the renderer is torn down.
        /// </summary>
        bool _isDisposed;

        public AdMobViewRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<AdMobView> e)
        {
            base.OnElementChanged(e);

            // Checking that Control is null stops a reused renderer from building a second AdView.
            // When ads are off, no AdView is created at all.
            if (e.NewElement != null && Control == null && CanShowAds())
            {
                var adView = CreateAdView();
                SetNativeControl(adView);

                // The load is queued, not run inline: StartNew moves to a pool thread, which posts
                // back to the main thread, so LoadAd runs only after OnElementChanged has
                // returned.
                Task.Factory.StartNew(() => Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (!_isDisposed)
                            adView.LoadAd(new AdRequest.Builder().Build());
                        else
                            Console.WriteLine("AdMobViewRenderer was disposed");
                    }
                    catch(Exception ex)
                    {
                        Console.WriteLine(ex);

                        // A failed load is printed and reported to the crash logger but not
                        // rethrown, so the banner just stays unloaded.
                        ApplicationContext.Instance.CrashLogger.Crash(ex);
                    }
                }));
            }
        }
        private static bool CanShowAds()
        {
            return ApplicationContext.Instance.AdSettings.ShowAdsEnabled;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if (Control != null && e.PropertyName == nameof(AdMobView.AdUnitId))
            {
                // Control stays null when ads are disabled, so an id change on that element is
                // ignored.
                Control.AdUnitId = Element.AdUnitId;
            }
        }

        private AdView CreateAdView()
        {
            var adView = new AdView(Context);
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = Element.AdUnitId;
            adView.AdListener = new CustomAdLoadedAdListener(() => 
                {
                    // The listener fires asynchronously, so the renderer may have lost its element
                    // by the time it runs.
                    if (Element != null)
                    {
                        Element.IsVisible = true;
                    } 
                });
            // MatchParent in both directions lets the banner fill whatever space the element is
            // given.
            adView.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(global::Android.Views.ViewGroup.LayoutParams.MatchParent, global::Android.Views.ViewGroup.LayoutParams.MatchParent);
            return adView;
        }

        class CustomAdLoadedAdListener : AdListener
        {
            private readonly Action _action;

            public CustomAdLoadedAdListener(Action action)
            {
                _action = action;
            }

            public override void OnAdLoaded()
            {
                base.OnAdLoaded();

                _action.Invoke();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set before the base dispose, so a load that is still queued sees it and
            // skips LoadAd.
            _isDisposed = true;

            base.Dispose(disposing);
        }
    }
}
