/*
 * Manages the people of an event as simple rows and then moves on to the bills step. Each row
 * receives DeletePerson as its delete callback, so removal starts from the row while the model
 * deletion happens here. Adding or removing rows switches between the empty label and the list and
 * re-checks Next, which needs at least one row. Before leaving, people still without a name get
 * numbered default names, and whether the page counts as changed is read from the event itself
 * rather than tracked.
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
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Wizard
{
    public class AddPeopleStepViewModel : SaveViewModel, IViewModel, IDisposable
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly IPersonService _personService;
        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;

        public AddPeopleStepViewModel(IEvent @event, INavigationService navigationService) : base(true)
        {
            this._event = @event;
            this._navigationService = navigationService;
            _personService = ApplicationContext.Instance.PersonService;
            AddPersonCommand = new OneTimeCommand(AddPerson, 200);
            NextCommand = new OneTimeCommand(ExecuteNextCommand, () => Persons.Count > 0, 500);
            // InitPersons must run before UpdatePersonsListViewVisibility, which reads
            // Persons.Count.
            InitPersons();
            UpdatePersonsListViewVisibility();
        }

        private void UpdatePersonsListViewVisibility()
        {
            IsEmptyPersonsLabelVisible = Persons.Count == 0;
            IsPersonsListViewVisible = !IsEmptyPersonsLabelVisible;
        }

        public ICommand AddPersonCommand { get; }

        public ICommand BackCommand => CloseCommand;

        public OneTimeCommand NextCommand { get; }

        public ObservableCollection<ISimplePersonViewModel> Persons { get; private set; }

        /// <summary>
        /// Any person or bill in the event counts as a change, including ones that were present
        /// before this page opened: one person and no bills gives true.
        /// </summary>
        protected override Task<bool> HasChanges()
        {
            return Task.FromResult(_event.Persons.Count > 0 || _event.Checks.Count > 0);
        }

        public bool IsEmptyPersonsLabelVisible
        {
            get { return _isEmptyPersonsLabelVisible; }
            set { SetProperty(ref _isEmptyPersonsLabelVisible, value); }
        }

        public bool IsPersonsListViewVisible
        {
            get { return _isPersonsListViewVisible; }
            set { SetProperty(ref _isPersonsListViewVisible, value); }
        }

        private void InitPersons()
        {
            _event.Persons.ForEach(o => _personService.AddPersonIfNeed(o));
            var personViewModels = _event.Persons.Select(person => new SimplePersonViewModel(person, DeletePerson));
            Persons = new ObservableCollection<ISimplePersonViewModel>(personViewModels);
            Persons.CollectionChanged += OnPersonsCollectionChanged;
        }

        private void OnPersonsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdatePersonsListViewVisibility();
            NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The person is linked to the event by its Guid and added through the person service on a
        /// worker thread. The row is appended only afterwards, which updates the visibility flags
        /// and Next.
        /// </summary>
        private async void AddPerson()
        {
            var person = new Person {EventGuid = _event.Guid};
            await System.Threading.Tasks.Task.Factory.StartNew(() => { _personService.AddPersonToEvent(_event, person); });
            var personViewModel = new SimplePersonViewModel(person, DeletePerson);
            Persons.Add(personViewModel);
        }

        /// <summary>
        /// The model is captured before the row is disposed, then removed from the event on a
        /// worker thread after the row has left the list.
        /// </summary>
        private async void DeletePerson(ISimplePersonViewModel personViewModel)
        {
            var person = personViewModel.GetModel();
            Persons.Remove(personViewModel);
            personViewModel.Dispose();
            await DeleteFromModel(person);
        }

        private async Task DeleteFromModel(IPerson person)
        {
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                _personService.Remove(_event, person);
            });
        }

        private async void ExecuteNextCommand()
        {
            FillPersonNamesIfNeed();
            await _navigationService.PushAsync(new AddChecksStepViewModel(_event, _navigationService));
        }

        /// <summary>
        /// Only empty or null names are filled, and the counter advances only for them. With people
        /// named, empty and null, the second becomes PersonName plus " 1" and the third becomes
        /// PersonName plus " 2".
        /// </summary>
        private void FillPersonNamesIfNeed()
        {
            var i = 1;
            foreach (var person in _event.Persons)
            {
                if (string.IsNullOrEmpty(person.Name))
                {
                    person.Name = Resource.PersonName + " " + i++;
                }
            }
        }

        /// <summary>
        /// Detaching first keeps Clear from re-running the visibility and Next updates. Each row is
        /// disposed so it stops listening to its person.
        /// </summary>
        public void Dispose()
        {
            Persons.CollectionChanged -= OnPersonsCollectionChanged;
            Persons.ForEach(model => model.Dispose());
            Persons.Clear();
        }
    }
}
