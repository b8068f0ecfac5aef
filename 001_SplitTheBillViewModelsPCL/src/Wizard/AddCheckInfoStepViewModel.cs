/*
 * Backs a wizard page that lists an event's bills as rows and lets the user add, edit and delete
 * them. On construction, each bill already in the event is registered with the check service and
 * wrapped in a row view model. Later additions and removals of rows mark the page as changed and
 * switch between the empty label and the list. A new bill is stored in the event first and gets a
 * row only once its edit page is saved, while the model work for adding and deleting runs on
 * worker threads.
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
using SplitTheBill.ViewModels.PCL.Checks;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Wizard
{
    public class AddCheckInfoStepViewModel : SaveViewModel, IViewModel, IDisposable
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly ICheckService _checkService;

        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;
        private bool _hasChanges;

        public AddCheckInfoStepViewModel(IEvent @event, ICheck check, INavigationService navigationService) : base(true)
        {
            this._event = @event;
            this._navigationService = navigationService;
            _checkService = ApplicationContext.Instance.CheckService;
            AddCheckCommand = new OneTimeCommand(AddCheck, 500);
            EditCheckCommand = new OneTimeCommand<IEditCheckViewModel>(EditCheck, model => model != null, 500);
            DeleteCheckCommand = new OneTimeCommand<IEditCheckViewModel>(DeleteCheck, model => model != null, 500);
            // InitChecks has to run before UpdateChecksListViewVisibility, which reads
            // Checks.Count and would fail on a null collection.
            InitChecks();
            UpdateChecksListViewVisibility();
        }

        protected override Task<bool> HasChanges()
        {
            return Task.FromResult(_hasChanges);
        }

        private void UpdateChecksListViewVisibility()
        {
            IsEmptyChecksLabelVisible = Checks.Count == 0;
            IsChecksListViewVisible = !IsEmptyChecksLabelVisible;
        }

        public ICommand AddCheckCommand { get; }

        public ICommand EditCheckCommand { get; }

        public ICommand DeleteCheckCommand { get; }

        public ObservableCollection<IEditCheckViewModel> Checks { get; private set; }

        public bool IsEmptyChecksLabelVisible
        {
            get { return _isEmptyPersonsLabelVisible; }
            set { SetProperty(ref _isEmptyPersonsLabelVisible, value); }
        }

        public bool IsChecksListViewVisible
        {
            get { return _isPersonsListViewVisible; }
            set { SetProperty(ref _isPersonsListViewVisible, value); }
        }

        private void InitChecks()
        {
            _event.Checks.ForEach(o => _checkService.AddIfNeed(o));
            var personViewModels = _event.Checks.Select(check => new EditCheckViewModel(false, check, _event, _navigationService));
            Checks = new ObservableCollection<IEditCheckViewModel>(personViewModels);
            _hasChanges = false;
            // The handler is attached only after the collection is built from the existing bills,
            // so loading them does not count as a change for HasChanges.
            Checks.CollectionChanged += OnChecksCollectionChanged;
        }

        private void OnChecksCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _hasChanges = true;
            UpdateChecksListViewVisibility();
        }

        /// <summary>
        /// The model is read before the row is disposed. Removing the row raises CollectionChanged,
        /// which marks the page changed before the bill is deleted from the event.
        /// </summary>
        private async void DeleteCheck(IEditCheckViewModel checkViewModel)
        {
            Checks.Remove(checkViewModel);
            var check = checkViewModel.GetModel();
            checkViewModel.Dispose();
            await DeleteFromModel(check);
        }

        private async Task DeleteFromModel(ICheck check)
        {
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                _checkService.Remove(_event, check);
            });
        }

        private async void EditCheck(IEditCheckViewModel check)
        {
            await _navigationService.PushAsync((EditCheckViewModel) check.Edit());
        }

        /// <summary>
        /// The new bill gets the localized default name and is added to the event before its edit
        /// page opens, so it is part of the event while being edited. On save, a separate row view
        /// model created with false is appended, which marks the page changed. On discard, the bill
        /// is removed from the event again.
        /// </summary>
        private async void AddCheck()
        {
            var check = new Check {Name = Resource.BillName};
            await System.Threading.Tasks.Task.Factory.StartNew(() => { _checkService.AddCheckToEvent(_event, check); });
            var editCheckViewModel = new EditCheckViewModel(true, check, _event, _navigationService);
            editCheckViewModel.OnSave(() => { Checks.Add(new EditCheckViewModel(false, check, _event, _navigationService)); })
                .OnDiscardChanges(async () => { await DeleteFromModel(check); });
            await _navigationService.PushAsync(editCheckViewModel);
        }

        /// <summary>
        /// Unsubscribing first keeps Clear from flipping _hasChanges and the visibility flags
        /// during teardown.
        /// </summary>
        public void Dispose()
        {
            Checks.CollectionChanged -= OnChecksCollectionChanged;
            Checks.ForEach(model => model.Dispose());
            Checks.Clear();
        }
    }
}
