/*
 * Backs the welcome screen. It creates the demo examples list with the same navigation service and
 * exposes a start command that hands control to the caller's main-page callback.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class WelcomeViewModel : ObservableObject, IWelcomeViewModel
    {
        private readonly Action<Page> _setMainPageCallback;

        public WelcomeViewModel(INavigationService navigationService, Action<Page> setMainPageCallback)
        {
            _setMainPageCallback = setMainPageCallback;
            // The examples view model shares this navigation service, so demo pages are pushed
            // onto the same stack.
            DemoExamplesViewModel = new DemoExamplesViewModel(navigationService);

            StartCommand = new Command(OnStartCommand);
        }

        private void OnStartCommand()
        {
            // Passes null rather than a page, so the callback receives null and decides what to
            // show.
            _setMainPageCallback(null);
        }


        public ICommand StartCommand { get; }
        public IDemoExamplesViewModel DemoExamplesViewModel { get; }
    }
}
