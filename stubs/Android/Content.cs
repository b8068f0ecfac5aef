// Stand-in for Android's Android.Content, Android.Content.PM, Android.OS, Android.Runtime,
// Android.Speech, Android.Provider and Android.Util: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Content
{
    public class Context
    {
        public Res.Resources Resources { get; } = new Res.Resources();

        public virtual Context ApplicationContext => App.Application.Context;

        /// <summary>
        /// The device creates the activity the intent names on its main thread.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            // Only the activity type is used; the started activity never receives the intent's
            // action or extras, unlike Android.
            App.Launcher.Start(intent.ActivityType);
        }
    }

    public class Intent
    {
        private readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>
        /// The context is ignored; Android takes the component's package from it.
        /// </summary>
        public Intent(Context context, Type type)
        {
            ActivityType = type;
        }

        public string Action { get; }

        public Type ActivityType { get; }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutStringArrayListExtra(string name, IList<string> value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return _extras.TryGetValue(name, out var value) ? value as string : null;
        }

        public IList<string> GetStringArrayListExtra(string name)
        {
            return _extras.TryGetValue(name, out var value) ? value as IList<string> : null;
        }
    }

    public interface IDialogInterface
    {
        void Cancel();
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        ScreenSize = 1024
    }

    public class PackageManager
    {
        public const string FeatureMicrophone = "android.hardware.microphone";
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        Q = 29
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports Q (29), whatever the machine, where Android reports the device's own
            /// API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Speech
{
    public static class RecognizerIntent
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string LanguageModelFreeForm = "free_form";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
        public const string ExtraSpeechInputCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string ExtraSpeechInputPossiblyCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_POSSIBLY_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string ExtraSpeechInputMinimumLengthMillis = "android.speech.extras.SPEECH_INPUT_MINIMUM_LENGTH_MILLIS";
        public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraResults = "android.speech.extra.RESULTS";
    }
}

namespace Android.Provider
{
    /// <summary>
    /// The app imports this namespace without using a member of it.
    /// </summary>
    public static class Settings
    {
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        /// <summary>
        /// Fixed at a 1080 by 1920 screen with density 3, where Android reports the device's real
        /// screen.
        /// </summary>
        public int HeightPixels { get; } = 1920;
        public int WidthPixels { get; } = 1080;
        public float Density { get; } = 3f;
    }

    public enum ComplexUnitType
    {
        Px,
        Dip
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : value;
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.Util
{
    /// <summary>
    /// The device's locale follows the machine's culture.
    /// </summary>
    public class Locale
    {
        private readonly string _name;

        private Locale(string name)
        {
            _name = name;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture.Name.Replace('-', '_'));

        public override string ToString()
        {
            return _name;
        }
    }
}
