using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using SplitTheBill.Android;
using SplitTheBill.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;
using Xunit;

namespace SplitTheBill.Tests
{
    /// <summary>
    /// Starts the app as the device does, in a new data folder, and acts through its pages.
    /// </summary>
    public class AppTests
    {
        internal static string Launch(string folder = null)
        {
            folder ??= Path.Combine(Path.GetTempPath(), "stb-" + Guid.NewGuid());
            ActionDispatcher.Instance.Wait();
            Launcher.Launch(typeof(MainActivity).Assembly, folder);
            Looper.MainLooper.RunUntilQuiet();
            return folder;
        }

        internal static Page Screen => FormsAppCompatActivity.VisiblePage(Application.Current);

        internal static void Run(Action action)
        {
            action();
            Looper.MainLooper.RunUntilQuiet();
        }

        [Fact]
        public void FirstLaunchShowsWelcomeAndDemosThenHomeOnTheNextLaunch()
        {
            var folder = Launch();
            Assert.IsType<WelcomePage>(Screen);
            Assert.NotEmpty(ApplicationContext.Instance.DatabaseContext.EventRepository.Items);

            Launch(folder);
            Assert.IsType<HomePage>(Screen);
            Assert.Equal("Picnic at rock", ApplicationContext.Instance.DatabaseContext.EventRepository.Items.Single().Name);
        }
    }
}
