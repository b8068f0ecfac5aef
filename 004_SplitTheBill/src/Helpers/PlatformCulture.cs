namespace SplitTheBill.Helpers
{
    /// <summary>
    /// A platform locale such as "en-US" or "en_US", split into its language and locale codes.
    /// </summary>
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            PlatformString = platformCultureString.Replace("_", "-");
            var dashIndex = PlatformString.IndexOf('-');
            LanguageCode = dashIndex > 0 ? PlatformString.Substring(0, dashIndex) : PlatformString;
        }

        public string PlatformString { get; }

        public string LanguageCode { get; }
    }
}
