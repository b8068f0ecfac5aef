/*
 * Backs the persons page of an event carousel by keeping an observable list of PersonViewModel
 * wrappers for the event's persons, and by toggling between the empty label and the list whenever
 * that collection changes. Adding creates a domain person with the localized default name and
 * registers it with the person service on a background task. It then opens an editor whose save
 * adds a new list entry and whose discard removes the person from the model again. Deleting
 * removes the entry, disposes it and removes the person through the service. Dispose detaches the
 * handlers and disposes every remaining entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;
using Resource = SplitTheBill.LocalizedStrings.Resource;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    public class PersonsCarouselItemViewModel : ObservableObject,
                                            IPersonsCarouselItemViewModel
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly IPersonService _personService;
        private readonly ISettings _settings;
        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;

        public PersonsCarouselItemViewModel(IEvent @event, INavigationService navigationService)
        {
            _event = @event;
            _navigationService = navigationService;
            _personService = ApplicationContext.Instance.PersonService;
            _settings = ApplicationContext.Instance.SettingsService.Settings;
            
            AddPersonCommand = new OneTimeCommand(AddPerson, 500);
            EditPersonCommand = new Command<IPersonViewModel>(EditPerson);
            // Delete can only execute with a non-null argument; edit has no such guard.
            DeletePersonCommand = new Command<IPersonViewModel>(item => DeletePerson(item),
                                                                model => model != null);
            _settings.Updated += OnSettingsUpdated;
            // InitPersons must run before the visibility update, because it creates the Persons
            // collection that the update counts.
            InitPersons();
            UpdatePersonsListViewVisibility();
        }

        private void UpdatePersonsListViewVisibility()
        {
            // The two flags are always opposite: zero persons shows the empty label, and one or
            // more shows the list.
            IsEmptyPersonsLabelVisible = Persons.Count == 0;
            IsPersonsListViewVisible = !IsEmptyPersonsLabelVisible;
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            // Title reads no settings itself; raising it lets bindings re-read the localized
            // string after any settings update.
            RaisePropertyChangedEvent(nameof(Title));
        }

        #region IPersonsCarouselItemViewModel

        public ICommand AddPersonCommand { get; }
        public ICommand EditPersonCommand { get; }
        public ICommand DeletePersonCommand { get; }
        public ObservableCollection<IPersonViewModel> Persons { get; private set; }

        public bool IsEmptyPersonsLabelVisible
        {
            get => _isEmptyPersonsLabelVisible;
            set => SetProperty(ref _isEmptyPersonsLabelVisible, value);
        }

        public bool IsPersonsListViewVisible
        {
            get => _isPersonsListViewVisible;
            set => SetProperty(ref _isPersonsListViewVisible, value);
        }

        #endregion

        private void InitPersons()
        {
            // AddPersonIfNeed is invoked for every person of the event before any wrapper is
            // built.
            foreach (IPerson person in _event.Persons)
            {
                _personService.AddPersonIfNeed(person);
            }
			
            IEnumerable<PersonViewModel> personViewModels = _event.Persons.Select(person => new PersonViewModel(
                isCreating: false,
                person: person,
                @event: _event,
                navigationService: _navigationService));

            Persons = new ObservableCollection<IPersonViewModel>(personViewModels);
            // The handler is attached after the initial fill, so building the list raises nothing;
            // the constructor updates visibility explicitly instead.
            Persons.CollectionChanged += OnPersonsCollectionChanged;
        }

        private void OnPersonsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdatePersonsListViewVisibility();
        }

        private async void AddPerson()
        {
            var person = new Person
            {
                Name = Resource.PersonName,
                EventGuid = _event.Guid
            };

            // The service call runs off the UI thread. The editor is only created and pushed after
            // it completes, so the person already belongs to the event while being edited.
            await Task.Factory.StartNew(() =>
            {
                _personService.AddPersonToEvent(_event, person);
            });

            // The editor is a creating wrapper. On save, a separate non-creating wrapper is added
            // to the list, so the editor and the list entry keep independent subscriptions. On
            // discard, the person added above is removed from the model; it never reached Persons,
            // so no list entry is affected.
            var personViewModel = new PersonViewModel(true, person, _event, _navigationService);

            personViewModel.OnSave(() =>
                     {
                         Persons.Add(new PersonViewModel(false, person, _event, _navigationService));
                     })
                     .OnDiscardChanges(async () => { await DeleteFromModel(person); });

            await _navigationService.PushAsync<PersonViewModel>(personViewModel);
        }

        private async void EditPerson(IPersonViewModel person)
        {
            // The cast relies on Edit returning a PersonViewModel, which is what
            // PersonViewModel.Edit constructs.
            await _navigationService.PushAsync<PersonViewModel>((PersonViewModel) person.Edit());
        }

        private async void DeletePerson(IPersonViewModel personViewModel)
        {
            IPerson person = personViewModel.GetModel();
            // The entry leaves the list and its subscriptions are detached before the model
            // removal is awaited, so the list updates at once.
            Persons.Remove(personViewModel);
            personViewModel.Dispose();
            await DeleteFromModel(person);
        }

        private async Task DeleteFromModel(IPerson person)
        {
            // Removal runs on a background task; both delete and discard wait for it through this
            // method.
            await Task.Factory.StartNew(() => { _personService.Remove(_event, person); });
        }

        public string Title => Resource.Persons;

        public ICommand AddItemCommand => AddPersonCommand;

        public void Dispose()
        {
            Persons.CollectionChanged -= OnPersonsCollectionChanged;
            _settings.Updated -= OnSettingsUpdated;
            
            // Every wrapper is disposed before clearing. Because the CollectionChanged handler is
            // already detached, Clear does not touch the visibility flags.
            foreach (IPersonViewModel person in Persons)
            {
                person.Dispose();
            }
			
            Persons.Clear();  
        }
    }
}
