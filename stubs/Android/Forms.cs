// Stand-in for Xamarin.Forms' Android platform start (Xamarin.Forms.Platform.Android): Forms.Init
// gives Forms its platform services on the device's main thread and registers what the app exports.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Looper.MainLooper.Prepare();
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            if (!IsInitialized)
            {
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            }
            IsInitialized = true;
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action)
            {
                Looper.MainLooper.Post(action);
            }

            public Ticker CreateTicker()
            {
                return new MainThreadTicker();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            public string GetHash(string input)
            {
                return GetMD5Hash(input);
            }

            public string GetMD5Hash(string input)
            {
                return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                return size switch
                {
                    NamedSize.Micro => 10,
                    NamedSize.Small or NamedSize.Caption => 12,
                    NamedSize.Medium or NamedSize.Subtitle => 16,
                    NamedSize.Large or NamedSize.Header => 20,
                    NamedSize.Title => 22,
                    _ => 14
                };
            }

            public Color GetNamedColor(string name)
            {
                return Color.Default;
            }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                return Task.FromException<Stream>(new NotSupportedException("The device has no network."));
            }

            public IIsolatedStorageFile GetUserStoreForApplication()
            {
                throw new NotSupportedException();
            }

            public void OpenUriAction(Uri uri)
            {
                Console.WriteLine($"[open {uri}]");
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Looper.MainLooper.Post(() =>
                {
                    if (!callback())
                    {
                        timer.Dispose();
                    }
                }), null, interval, interval);
            }

            public void QuitApplication()
            {
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                return new SizeRequest(new Size(0, 0));
            }
        }

        /// <summary>
        /// Animations run on the main thread and finish at their first frame.
        /// </summary>
        private class MainThreadTicker : Ticker
        {
            private bool _enabled;

            protected override void EnableTimer()
            {
                _enabled = true;
                Looper.MainLooper.Post(Tick);
            }

            protected override void DisableTimer()
            {
                _enabled = false;
            }

            private void Tick()
            {
                if (!_enabled)
                {
                    return;
                }
                SendSignals(int.MaxValue);
                if (_enabled)
                {
                    Looper.MainLooper.Post(Tick);
                }
            }
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }
    }

    /// <summary>
    /// Marks a platform renderer or effect handler for a Forms type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
