/*
 * Maps Android's default locale to a .NET CultureInfo and applies a culture to the current thread.
 * GetCurrentCultureInfo normalises the Java locale string and rewrites identifiers that .NET
 * rejects. If building the CultureInfo throws CultureNotFoundException, it falls back first to the
 * PlatformCulture language code and then to neutral English.
 */
using System;
using System.Globalization;
using System.Threading;
using Android.Runtime;
using Java.Util;
using SplitTheBill.Helpers;
using SplitTheBill.Infrastructure.Localization;

namespace SplitTheBill.Android
{
    [Preserve(AllMembers = true)]
    public class Localize : ILocalize
    {
        public void SetLocale(CultureInfo ci)
        {
            // Only the calling thread's formatting and resource cultures change.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            string netLanguage = "en";
            Locale androidLanguage = Locale.Default;
            // Java writes locales with underscores, such as en_US, so replacing them gives en-US;
            // this value always overwrites the initial "en".
            netLanguage = AndroidToDotnetLanguage(androidLanguage.ToString().Replace("_", "-"));

            CultureInfo ci = null;
            try
            {
                ci = new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException)
            {
                // The second attempt uses the PlatformCulture language code; if that also throws,
                // English is used, so the method never returns null.
                try
                {
                    var platCulture = new PlatformCulture(netLanguage);
                    ci = new System.Globalization.CultureInfo(ToDotnetFallbackLanguage(platCulture));
                }
                catch (CultureNotFoundException)
                {
                    ci = new CultureInfo("en");
                }
            }

            return ci;
        }
        
        string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;
            switch (netLanguage)
            {
                // Malay regional variants collapse to neutral Malay: ms_MY becomes ms-MY, then ms.
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
                    netLanguage = "ms";
                    break;
                case "in-ID":
                    netLanguage = "id-ID"; // Indonesian (Android uses the deprecated "in")
                    break;
                case "gsw-CH":
                    netLanguage = "de-CH"; // Swiss German (Android uses "gsw")
                    break;
            }

            return netLanguage;
        }

        string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode; // use the first part of the identifier (two chars, usually);
            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH"; // equivalent to German (Switzerland) for this app
                    break;
            }

            return netLanguage;
        }
    }
}
