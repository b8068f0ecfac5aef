/*
 * Wraps one event for the events list, exposing its name, date and an edit command. It subscribes
 * to the event's Updated notification so all bound properties refresh when the model changes.
 * Dispose removes that subscription, and without it the event keeps this view model reachable.
 * Editing first clears the shared validation error state and then pushes an edit page built on the
 * same event object.
 */
using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL
{
    public class EventViewModel : ObservableObject, IEventViewModel, IDisposable
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly Infrastructure.Validation.IDataErrorInfoProvider _dataErrorInfoProvider;
        /// <summary>
        /// The event must also implement IUpdatable; otherwise the cast below throws
        /// InvalidCastException.
        /// </summary>
        public EventViewModel(IEvent @event, INavigationService navigationService)
        {
            _event = @event;
            _navigationService = navigationService;
            EditCommand = new Command(EditCommandExecute);
            _dataErrorInfoProvider = ApplicationContext.Instance.DataErrorInfoProvider;
            ((IUpdatable) _event).Updated += OnEventUpdated;
        }

        private void OnEventUpdated(IUpdatable item)
        {
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Errors are cleared before the page is created so the new page does not show errors left
        /// from an earlier screen.
        /// </summary>
        private async void EditCommandExecute()
        {
            await _dataErrorInfoProvider.ClearAsync();
            var pageViewModel = new EditEventSegmentedPageViewModel(false, _event, _navigationService);
            await _navigationService.PushAsync(pageViewModel);
        }

        public string Name => _event.Name;

        public DateTime Date => _event.Date;

        public ICommand EditCommand { get; }

        public IEvent GetModel()
        {
            return _event;
        }

        public void Dispose()
        {
            ((IUpdatable) _event).Updated -= OnEventUpdated;
        }
    }
}
