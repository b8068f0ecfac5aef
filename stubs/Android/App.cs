// Stand-in for Android's Android.App and AndroidX activities: the device's activity manager
// (Launcher) starts activities on the main thread, shows dialogs and answers speech requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Speech;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        public Views.Window Window { get; } = new Views.Window();

        public Application Application => (Application)Application.Context;

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// Only sets IsFinishing; on Android, finishing an activity also takes it through OnPause
        /// and OnDestroy, which this stub never calls.
        /// </summary>
        public void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// Only the speech recognizer is there to answer: it waits for Launcher.Say or Launcher.Back.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            // Only a speech recognition intent is kept, as the pending request; any other intent
            // is ignored here, while Android would start the activity it names and later deliver
            // that activity's result.
            if (intent.Action == RecognizerIntent.ActionRecognizeSpeech)
            {
                Launcher.SpeechRequest = (this, requestCode, intent);
            }
        }

        internal void Create()
        {
            // Runs OnCreate with no saved state and then OnResume; Android also calls OnStart
            // between the two, which this stub's Activity does not declare.
            OnCreate(null);
            OnResume();
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }
    }

    /// <summary>
    /// A dialog on the device's screen; its buttons are tapped by index.
    /// </summary>
    public class AlertDialog : IDialogInterface
    {
        private AlertDialog(Builder builder)
        {
            Title = builder.Title;
            Message = builder.Message;
            IsCancelable = builder.IsCancelable;
            Buttons = builder.Buttons;
            CancelListener = builder.CancelListener;
        }

        public string Title { get; }
        public string Message { get; }
        public bool IsCancelable { get; }
        public IReadOnlyList<(string Text, EventHandler<DialogClickEventArgs> Handler, int Which)> Buttons { get; }
        private IDialogInterfaceOnCancelListener CancelListener { get; }

        public void Click(int index)
        {
            var button = Buttons[index];
            Launcher.Dialogs.Remove(this);
            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
        }

        public void Cancel()
        {
            Launcher.Dialogs.Remove(this);
            CancelListener?.OnCancel(this);
        }

        public class Builder
        {
            internal string Title;
            internal string Message;
            internal bool IsCancelable = true;
            internal IDialogInterfaceOnCancelListener CancelListener;
            internal readonly List<(string, EventHandler<DialogClickEventArgs>, int)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>, int)>();

            /// <summary>
            /// The context is ignored here; Android uses it for the dialog's theme.
            /// </summary>
            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                IsCancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                Buttons.Add((text, handler, -1));
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                Buttons.Add((text, handler, -2));
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                CancelListener = listener;
                return this;
            }

            public AlertDialog Show()
            {
                var dialog = new AlertDialog(this);
                Launcher.Dialogs.Add(dialog);
                return dialog;
            }
        }
    }

    /// <summary>
    /// The device's activity manager: starts activities, keeps the dialogs on screen and the
    /// speech request that waits for an answer.
    /// </summary>
    public static class Launcher
    {
        public static Activity Current { get; private set; }

        public static List<AlertDialog> Dialogs { get; } = new List<AlertDialog>();

        public static (Activity Activity, int RequestCode, Intent Intent)? SpeechRequest { get; internal set; }

        /// <summary>
        /// Starts the app's activity marked MainLauncher, as tapping the app's icon does. The app's
        /// home is the data folder: its documents (the database) are kept in its Documents folder.
        /// </summary>
        public static void Launch(Assembly app, string dataFolder)
        {
            Directory.CreateDirectory(Path.Combine(dataFolder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", dataFolder);
            Dialogs.Clear();
            SpeechRequest = null;
            Start(app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        internal static void Start(Type activityType)
        {
            Looper.MainLooper.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(activityType);
                Current = activity;
                activity.Create();
            });
        }

        /// <summary>
        /// Answers the waiting speech request with the recognized text.
        /// </summary>
        public static void Say(string text)
        {
            Answer(Result.Ok, new Intent(RecognizerIntent.ActionRecognizeSpeech).PutStringArrayListExtra(RecognizerIntent.ExtraResults, new List<string> { text }));
        }

        /// <summary>
        /// The back button: cancels the speech request, else a cancelable dialog, else goes to the
        /// activity.
        /// </summary>
        public static void Back()
        {
            Looper.MainLooper.Post(() =>
            {
                if (SpeechRequest != null)
                {
                    Answer(Result.Canceled, null);
                }
                else if (Dialogs.Count > 0)
                {
                    if (Dialogs.Last().IsCancelable)
                    {
                        Dialogs.Last().Cancel();
                    }
                }
                else
                {
                    Current?.OnBackPressed();
                }
            });
        }

        private static void Answer(Result result, Intent data)
        {
            if (SpeechRequest is var (activity, requestCode, _))
            {
                SpeechRequest = null;
                Looper.MainLooper.Post(() => activity.DeliverResult(requestCode, result, data));
            }
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentTransaction
    {
        /// <summary>
        /// Ignores all four animation ids and records nothing, where Android applies them to the
        /// transaction's fragment changes.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit)
        {
            return this;
        }
    }
}
