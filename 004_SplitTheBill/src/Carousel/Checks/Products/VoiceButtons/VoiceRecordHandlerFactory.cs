using System;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;

namespace SplitTheBill.Carousel.Checks.Products.VoiceButtons
{
    /// <summary>
    /// Connects a page's mic button to the voice view model the page shows.
    /// </summary>
    public interface IVoiceRecordHandler
    {
        void OnAppearing();
        void OnDisappearing();
        void OnVoiceCommandPressed();
        void OnReleaseVoiceCommand();
    }

    public static class VoiceRecordHandlerFactory
    {
        public static IVoiceRecordHandler Create(ImageButton micButton, Func<IVoiceCommandRecorderViewModel> getViewModel)
        {
            return new VoiceRecordHandler(getViewModel);
        }

        /// <summary>
        /// Pressing the mic runs the view model's pressed command and releasing it the released
        /// command; a page that disappears while the mic is held releases it.
        /// </summary>
        private class VoiceRecordHandler : IVoiceRecordHandler
        {
            private readonly Func<IVoiceCommandRecorderViewModel> _getViewModel;
            private bool _isPressed;

            public VoiceRecordHandler(Func<IVoiceCommandRecorderViewModel> getViewModel)
            {
                _getViewModel = getViewModel;
            }

            public void OnAppearing()
            {
                _isPressed = false;
            }

            public void OnDisappearing()
            {
                if (_isPressed)
                {
                    OnReleaseVoiceCommand();
                }
            }

            public void OnVoiceCommandPressed()
            {
                _isPressed = true;
                _getViewModel()?.PressedVoiceCommand.Execute(null);
            }

            public void OnReleaseVoiceCommand()
            {
                _isPressed = false;
                _getViewModel()?.ReleasedVoiceCommand.Execute(null);
            }
        }
    }
}
