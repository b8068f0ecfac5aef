/*
 * Holds a language's display text and culture name, which are assigned only in the constructor.
 */
namespace SplitTheBill.ViewModels.PCL.Settings
{
    public class LanguageViewModel
    {
        public LanguageViewModel(string displayName, string cultureName)
        {
            DisplayName = displayName;
            CultureName = cultureName;
        }

        public string DisplayName { get; private set; }
        
        public string CultureName { get; private set; }
    }
}
