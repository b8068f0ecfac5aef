/*
 * Holds one error message for a view and drives an error tooltip through a tooltip service. The
 * open and close commands call the service and track whether the tooltip is visible. Setting the
 * text to empty while the tooltip is shown closes it first. HasErrors is derived from the text, so
 * the ErrorText setter raises change events for both.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Core
{
    public class ErrorViewModel : ObservableObject, IErrorViewModel
    {
        private IToolTipService _toolTipService;

        private bool _isErrorTooltipVisible;

        private string _errorText = string.Empty;

        private ErrorViewModel(IToolTipService toolTipService)
        {
            _toolTipService = toolTipService;
            OpenErrorTooltipCommand = new Command(OnErrorTooltipOpen);
            CloseErrorTooltipCommand = new Command(OnErrorTooltipClose); 
        }

        /// <summary>
        /// The public constructor uses the shared ToolTipService instance. AttachToService can swap
        /// in another service, and later commands then go to the new one.
        /// </summary>
        public ErrorViewModel() : this(ToolTipService.Instance) { }

        private void OnErrorTooltipClose()
        {
            _toolTipService.Hide(this);
            IsErrorTooltipVisible = false;
        }

        private void OnErrorTooltipOpen()
        {
            _toolTipService.ShowError(this);
            IsErrorTooltipVisible = true;
        }

        public string ErrorText
        {
            get => _errorText;
            set
            {
                if (_errorText == value)
                {
                    return;
                }

                _errorText = value;

                // HasErrors already reflects the new value here. Clearing the text from a message
                // to empty hides an open tooltip, while replacing one message with another keeps
                // it open.
                if (!HasErrors && IsErrorTooltipVisible)
                {
                    OnErrorTooltipClose();
                }

                RaisePropertyChangedEvent(nameof(ErrorText));
                RaisePropertyChangedEvent(nameof(HasErrors));
            }
        }

        public bool HasErrors => !string.IsNullOrEmpty(ErrorText);

        public bool IsErrorTooltipVisible
        {
            get => _isErrorTooltipVisible;
            set
            {
                if (_isErrorTooltipVisible == value)
                {
                    return;
                }
                _isErrorTooltipVisible = value;
                RaisePropertyChangedEvent(nameof(IsErrorTooltipVisible));
            }
        }

        public ICommand OpenErrorTooltipCommand { get; }
        public ICommand CloseErrorTooltipCommand { get; }

        public void AttachToService(IToolTipService service)
        {
            _toolTipService = service;
        }
    }
}
