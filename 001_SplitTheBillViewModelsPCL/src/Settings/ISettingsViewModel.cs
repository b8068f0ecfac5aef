/*
 * A settings screen: a language list with a writable selection, a writable extended-mode flag, and
 * commands that show the demo and the feedback page.
 */
using System;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Settings
{
    public interface ISettingsViewModel : IViewModel, IDisposable
    {
        LanguageViewModel[] Languages { get; }
        LanguageViewModel SelectedLanguage { get; set; }
        ICommand ShowDemoViewModelCommand { get; }
        ICommand ShowFeedbackPageCommand { get; }
        bool IsExtendedApplicationMode { get; set; }
    }
}
