/*
 * Keeps, through one shared instance, the error view model whose tooltip is currently shown, and
 * uses the empty error view model as the "nothing shown" value. Showing a different error first
 * closes the previous one's open tooltip. Each change of the current value raises a property
 * change and a plain event.
 */
using System;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL
{
    public class ToolTipService : ObservableObject, IToolTipService
    {
        public static readonly IToolTipService Instance = new ToolTipService();
        private IErrorViewModel _currentErrorViewModel;

        private ToolTipService()
        {
            CurrentErrorViewModel = EmptyErrorToolTipViewModel.Instance;
        } 

        public IErrorViewModel CurrentErrorViewModel
        {
            get => _currentErrorViewModel;
            private set
            {
                if (ReferenceEquals(_currentErrorViewModel, value))
                {
                    return;
                }
                _currentErrorViewModel = value;
                RaisePropertyChangedEvent(nameof(CurrentErrorViewModel));
                RaiseCurrentErrorViewModelChanged();
            }
        }

        /// <summary>
        /// The argument is ignored: any call resets the current value to the empty view model.
        /// </summary>
        public void Hide(IErrorViewModel errorViewModel)
        {
            CurrentErrorViewModel = EmptyErrorToolTipViewModel.Instance;
        }

        public event Action CurrentErrorViewModelChanged;

        public void ShowError(IErrorViewModel errorViewModel)
        {
            // Showing the same instance again does nothing, so its tooltip is not closed and
            // reopened.
            if (ReferenceEquals(errorViewModel, CurrentErrorViewModel))
            {
                return;
            }
            // Only a tooltip that is visible is closed, so the close command does not run for one
            // already hidden.
            if (CurrentErrorViewModel != null && CurrentErrorViewModel.IsErrorTooltipVisible)
            {
                CurrentErrorViewModel.CloseErrorTooltipCommand.Execute(null);
            }
            CurrentErrorViewModel = errorViewModel;
        }

        private void RaiseCurrentErrorViewModelChanged()
        {
            CurrentErrorViewModelChanged?.Invoke();
        }
    }
}
