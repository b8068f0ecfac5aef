/*
 * Hosts the Xamarin.Forms app as an Android activity. OnCreate publishes the activity through
 * AndroidApplicationContext, sets up full-screen chrome, registers Android implementations of
 * shared services in ApplicationContext, then loads App and starts App Center. OnResume and
 * OnPause copy the lifecycle into ApplicationContext.Instance.IsPausing. OnActivityResult receives
 * the speech recognizer's result for DroidSpeechRecognizer.VoiceResultCode and broadcasts it over
 * MessagingCenter as VOICE_RESULT_MESSAGE, where DroidVoiceRecorder instances listen.
 */
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Views;
using SplitTheBill.Android.Messages.VoiceRecognition;
using SplitTheBill.Android.Services;
using SplitTheBill.Helpers;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Localization;
using Xamarin.Forms;

namespace SplitTheBill.Android
{
    [Activity(Label = "SplitTheBill", Icon = "@mipmap/icon", Theme = "@style/MainTheme",
        MainLauncher = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            DesignTimeHelper.TurnOffDesignMode();
            // Set first, because DroidVoiceRecorder launches the recognizer through
            // CurrentActivity; a later activity instance replaces this reference.
            AndroidApplicationContext.Instance.CurrentActivity = this;
            // Assigned before base.OnCreate, which reads these layout resources for the tab bar
            // and toolbar.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            HideTitleBar();
            base.OnCreate(savedInstanceState);

            // Built from the application context, so the Mobile Ads SDK is initialised before
            // Forms.Init and before any page exists.
            SplitTheBill.Infrastructure.ApplicationContext.InitializeAdSettings(new AdSettings(this.ApplicationContext));
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Every registration runs before LoadApplication constructs App; any exception is
            // written to the console and rethrown, so startup still fails.
            try
            {
                SplitTheBill.Infrastructure.ApplicationContext.InitializeCrashLogger(new CrashLogger());
                SplitTheBill.Infrastructure.ApplicationContext.InitializeDatabase(new FileHelper());
                SplitTheBill.Infrastructure.ApplicationContext.InitializeLocalizeService(new Localize());
                SplitTheBill.Infrastructure.ApplicationContext.InitializeDeviceInfo(new DeviceInfo());
                SplitTheBill.Infrastructure.ApplicationContext.InitializeSpeechRecogniser(new DroidSpeechRecognizer());
                SplitTheBill.Infrastructure.ApplicationContext.Initialize(new FeedbackService());
                SplitTheBill.Infrastructure.ApplicationContext.Initialize(new ButtonStateService());
                SplitTheBill.Infrastructure.ApplicationContext.Initialize(new AlertDialogService());

                // Converts physical pixels to density-independent units: 1920 px at density 3.0
                // gives 640.
                App.ScreenHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
                App.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

                LoadApplication(new App());

                NavigationServiceActivator.RegisterNavigationViewModels(typeof(App).Assembly);
                
                HockeyAppInitializer.Init(this.Application);
                CheckForUpdates();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }
        }

        void CheckForUpdates()
        {
        }

        private void UnregisterManagers()
        {
        }

        protected override void OnResume()
        {
            // Cleared on resume and set on pause, so shared code can tell when the activity is in
            // the background.
            SplitTheBill.Infrastructure.ApplicationContext.Instance.IsPausing = false;
            base.OnResume();
        }

        protected override void OnPause()
        {
            SplitTheBill.Infrastructure.ApplicationContext.Instance.IsPausing = true;
            base.OnPause();
            UnregisterManagers();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnregisterManagers();
        }

        private void HideTitleBar()
        {
            // Fullscreen hides the status bar, and TurnScreenOn wakes the screen when the activity
            // is shown.
            Window.AddFlags(WindowManagerFlags.Fullscreen | WindowManagerFlags.TurnScreenOn);
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // On API 21 and above, Forms reserves status bar space through a private field;
                // both field names are tried, setting it to 0 removes that space, and if neither
                // exists nothing changes.
                var statusBarHeightField = typeof(Xamarin.Forms.Platform.Android.FormsAppCompatActivity).GetField("statusBarHeight", BindingFlags.Instance | BindingFlags.NonPublic);
                if (statusBarHeightField == null)
                    statusBarHeightField = typeof(Xamarin.Forms.Platform.Android.FormsAppCompatActivity).GetField("_statusBarHeight", BindingFlags.Instance | BindingFlags.NonPublic);
                statusBarHeightField?.SetValue(this, 0);
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultVal, Intent data)
        {
            // Only the speech request code is handled here.
            if (requestCode == DroidSpeechRecognizer.VoiceResultCode)
            {
                if (resultVal == Result.Ok)
                {
                    // ExtraResults holds the recognized phrases, at most one because the intent
                    // asked for ExtraMaxResults 1.
                    var matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    MessagingCenter.Instance.Send(this, "VOICE_RESULT_MESSAGE", new VoiceResultEventArgs(true, matches));
                }
                else
                {
                    // A cancel or any other non-Ok result is sent as a failure, which the recorder
                    // turns into an empty string.
                    MessagingCenter.Instance.Send(this, "VOICE_RESULT_MESSAGE", new VoiceResultEventArgs(false));
                }
                base.OnActivityResult(requestCode, resultVal, data);
            }
        }
    }
}
