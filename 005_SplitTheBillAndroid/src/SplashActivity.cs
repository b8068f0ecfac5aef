/*
 * The launcher activity, drawn with the splash theme. On resume it starts MainActivity from a
 * background task. NoHistory keeps the splash screen out of the back stack, so the back key never
 * returns to it.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using System.Threading.Tasks;

namespace SplitTheBill.Android
{
    [Activity(Theme ="@style/MyTheme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : AppCompatActivity
    {
        protected override void OnResume()
        {
            base.OnResume();

            Task startupWork = new Task(() =>
                {
                    SimulateStartup();
                });
            startupWork.Start();
        }

        void SimulateStartup()
        {
            StartActivity(new Intent(global::Android.App.Application.Context, typeof(MainActivity)));
        }
    }
}
