/*
 * Main screen state: a list of event view models kept sorted by date, newest first, plus two flags
 * that show either the list or an empty label. Repository events are wrapped at construction, and
 * a repository item update asks the list to recheck that item's position. Adding an event creates
 * it with two people and one bill on a worker task, then opens the wizard; the wizard's save adds
 * it to the list, and its discard removes it from the event service. Deleting takes the item out
 * of the list at once and removes the model in the background. Dispose detaches every handler and
 * disposes each item.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Collections;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Extensions;
using SplitTheBill.ViewModels.PCL.Wizard;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL
{
    /// <summary>
    ///     Stores events and allows editor/remover event
    /// </summary>
    public class SplitTheBillViewModel : ObservableObject, IViewModel, IDisposable
    {
        private readonly INavigationService _navigationService;
        private readonly IEventService _eventService;
        private readonly IRepository<IEvent> _eventRepository;
        private bool _isEmptyEventsLabelVisible;
        private bool _isEventsListViewVisible;

        public SplitTheBillViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            _eventRepository = ApplicationContext.Instance.DatabaseContext.EventRepository;
            _eventService = ApplicationContext.Instance.EventService;

            AddEventCommand = new Command(GoToWizardScreen);
            // The predicate makes the command unable to run when no event view model is passed as
            // its parameter.
            EditEventCommand = new Command<IEventViewModel>(EditEventScreen, model => model != null);
            DeleteEventCommand = new Command<IEventViewModel>(DeleteEvent, model => model != null);

            // Takes a snapshot of the repository's events at construction; here, later events
            // reach the list only through the wizard's save callback.
            Events = new SortedDescendingObservableCollection<IEventViewModel, DateTime>(
                _eventRepository.Items.Select(model => new EventViewModel(model, _navigationService)),
                model => model.Date);

            Events.CollectionChanged += OnEventsCollectionChanged;
            _eventRepository.Items.ItemUpdated += OnItemUpdated;
            // CollectionChanged fires only on later changes, so the flags are set once here for
            // the initial contents.
            UpdateEventsListViewVisibility();
        }

        private void OnItemUpdated(IUpdatable item)
        {
            // Matches by reference, since each view model wraps the exact model object the
            // repository reports.
            var eventModel = Events.FirstOrDefault(model => ReferenceEquals(model.GetModel(), item));
            if (eventModel == null)
            {
                return;
            }
            // The update may have changed the date, so the collection is asked to recheck this
            // item's place in the order.
            Events.UpdateItemIndexIfNeed(eventModel);
        }

        private void UpdateEventsListViewVisibility()
        {
            IsEmptyEventsLabelVisible = Events.Count == 0;
            // The two flags are always opposite, so exactly one of the label and the list is
            // shown.
            IsEventsListViewVisible = !IsEmptyEventsLabelVisible;
        }

        private void OnEventsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateEventsListViewVisibility();
        }

        private async void DeleteEvent(IEventViewModel eventViewModel)
        {
            var eventModel = eventViewModel.GetModel();
            // The item is removed and disposed on the calling thread before the slower removal
            // runs on a worker task.
            Events.Remove(eventViewModel);
            eventViewModel.Dispose();
            await Task.Factory.StartNew(() =>
            {
                _eventService.Remove(eventModel);
            });
        }

        private void EditEventScreen(IEventViewModel eventViewModel)
        {
            eventViewModel.EditCommand.Execute();
        }

        private async void GoToWizardScreen()
        {
            await ApplicationContext.Instance.DataErrorInfoProvider.ClearAsync();

            // A new event gets the localized default name; the wizard lets the user change it.
            var newEvent = new Event {Name = Resource.NewEvent};

            // The event, its two empty persons and its first bill are all stored before the wizard
            // step is built on the event.
            await Task.Factory.StartNew(() =>
            {
                ApplicationContext.Instance.EventService.Add(newEvent);

                ApplicationContext.Instance.PersonService.AddPersonToEvent(newEvent, new Person());
                ApplicationContext.Instance.PersonService.AddPersonToEvent(newEvent, new Person());

                ApplicationContext.Instance.CheckService.AddCheckToEvent(newEvent,
                    new Check {Name = Resource.BillName});
            });

            var step = new AddPeopleStepViewModel(newEvent, _navigationService);

            // Saving puts the event into the list; discarding removes the stored event on a worker
            // task.
            step.OnSave(() => Events.AddItem(new EventViewModel(newEvent, _navigationService)))
                .OnDiscardChanges(() => Task.Factory.StartNew(() => _eventService.Remove(newEvent)));

            await _navigationService.PushAsync(step);
        }
        // ReSharper disable UnusedAutoPropertyAccessor.Global
        /// <summary>
        ///     Shows editor event
        /// </summary>
        /// <example>Usage: EditEventCommand(IEventViewModel)</example>
        /// <example>If parameter isn't setter command will be disabled</example>
        /// <example>
        ///     Usage in xaml:
        ///     Command="{Binding EditEventCommand, x:DataType=local:MainViewModel}"
        ///     CommandParameter="{Binding Source={x:Reference ListView}, Path=SelectedItem}"
        /// </example>
        public ICommand EditEventCommand { get; }

        /// <summary>
        ///     Creates new event and shows wizard
        /// </summary>
        public ICommand AddEventCommand { get; }

        /// <summary>
        ///     Deletes selected item
        /// </summary>
        /// <example>Usage: DeleteEventCommand(IEventViewModel)</example>
        /// <example>If parameter isn't setter command will be disabled</example>
        /// <example>
        ///     Usage in xaml:
        ///     Command="{Binding DeleteEventCommand, x:DataType=local:MainViewModel}"
        ///     CommandParameter="{Binding Source={x:Reference ListView}, Path=SelectedItem}"
        /// </example>
        public ICommand DeleteEventCommand { get; }

        /// <summary>
        ///     Stores events
        /// </summary>
        public ISortedDescendingObservableCollection<IEventViewModel> Events { get; }

        /// <summary>
        ///     Stores visible value for label EmptyEventList
        /// </summary>
        public bool IsEmptyEventsLabelVisible
        {
            get => _isEmptyEventsLabelVisible;
            set => SetProperty(ref _isEmptyEventsLabelVisible, value);
        }

        /// <summary>
        ///     Stores visible value for label EventsListView
        /// </summary>
        public bool IsEventsListViewVisible
        {
            get => _isEventsListViewVisible;
            set => SetProperty(ref _isEventsListViewVisible, value);
        }

        public void Dispose()
        {
            _eventRepository.Items.ItemUpdated -= OnItemUpdated;
            Events.CollectionChanged -= OnEventsCollectionChanged;
            // Disposing each item unsubscribes it from its event; CollectionChanged is already
            // detached, so Clear below does not update the flags.
            foreach (var eventViewModel in Events)
            {
                eventViewModel.Dispose();
            }
            Events.Clear();
        }
    }
}
