/*
 * Backs the settings page: the language choice, the extended mode toggle, and commands that open
 * the demo examples and feedback. It subscribes to the shared settings' Updated event in the
 * constructor so that a language changed elsewhere re-selects the matching entry. Dispose removes
 * that subscription and must be called to release it.
 */
using System.Linq;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Demo;
using SplitTheBill.ViewModels.Navigation;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Settings
{
    public class SettingsViewModel : ObservableObject, ISettingsViewModel
    {
        private readonly ISettings _settings;

        private readonly INavigationService _navigationService;
        private LanguageViewModel _selectedLanguage;

        public LanguageViewModel[] Languages { get; private set; } =
            {
                new LanguageViewModel("English", "en-US"),
                new LanguageViewModel("Русский", "ru-RU"),
            };

        public SettingsViewModel()
        {
            _navigationService = NavigationService.Instance;
            _settings = ApplicationContext.Instance.SettingsService.Settings;
            _settings.Updated += OnSettingsUpdated;

            ShowDemoViewModelCommand = new Command(OnShowDemoViewModel);
            ShowFeedbackPageCommand = new Command(OnShowFeedbackPage);

            UpdateSelectedLanguage();
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            UpdateSelectedLanguage();
        }

        private void UpdateSelectedLanguage()
        {
            // An unknown or empty culture falls back to the first entry. For example, "de-DE"
            // selects English, and the setter then writes "en-US" back into the settings.
            SelectedLanguage = Languages.FirstOrDefault(model => model.CultureName == _settings.Language) ?? Languages.First();
        }

        public LanguageViewModel SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                // This is a reference comparison; entries always come from the fixed array, so the
                // same language is the same instance.
                if (_selectedLanguage == value)
                    return;

                // The timestamp is recorded on every real change, including the first selection
                // made in the constructor.
                ApplicationContext.Instance.LastLanguageChangedTime = System.DateTime.UtcNow;

                _selectedLanguage = value;
                if (_selectedLanguage != null)
                    _settings.Language = _selectedLanguage.CultureName;
                RaisePropertyChangedEvent(nameof(SelectedLanguage));
            }
        }

        public ICommand ShowDemoViewModelCommand { get; }
        public ICommand ShowFeedbackPageCommand { get; }

        public bool IsExtendedApplicationMode
        {
            get => _settings.IsExtendedApplicationMode;
            set
            {
                _settings.IsExtendedApplicationMode = value;
                RaisePropertyChangedEvent(nameof(IsExtendedApplicationMode));

                // Turning extended mode off also resets IsHintsDisabled to false.
                if (!_settings.IsExtendedApplicationMode)
                {
                    _settings.IsHintsDisabled = false;
                }
            }
        }

        private async void OnShowDemoViewModel()
        {
            // The demo page gets the same navigation service, so it pushes onto the same stack.
            await _navigationService.PushAsync<DemoExamplesViewModel>(new DemoExamplesViewModel(_navigationService));
        }

        private void OnShowFeedbackPage()
        {
            ApplicationContext.Instance.FeedbackService.ShowFeedbackView();
        }

        public void Dispose()
        {
            _settings.Updated -= OnSettingsUpdated;
        }
    }
}
