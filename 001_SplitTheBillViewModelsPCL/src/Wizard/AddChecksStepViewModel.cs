/*
 * Backs the wizard step that lists an event's bills and moves on to the transfers step once at
 * least one bill has a positive total. Rows are built from the event's bills at construction,
 * after each bill is registered with the check service. Later changes to the row collection mark
 * the page changed, switch between the empty label and the list, and re-check whether Next may
 * run. A new bill is stored in the event before its edit page opens and gets a row only when that
 * page is saved; discarding removes it again, and Back reuses the base class's close command.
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
    public class AddChecksStepViewModel : SaveViewModel, IViewModel, IDisposable
    {
        private readonly ICheckService _checkService;
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private bool _hasChanges;
        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;

        public AddChecksStepViewModel(IEvent @event, INavigationService navigationService) : base(true)
        {
            this._event = @event;
            this._navigationService = navigationService;
            _checkService = ApplicationContext.Instance.CheckService;
            AddCheckCommand = new OneTimeCommand(AddCheck, 500);
            EditCheckCommand = new OneTimeCommand<IEditCheckViewModel>(EditCheck, model => model != null, 500);
            DeleteCheckCommand = new OneTimeCommand<IEditCheckViewModel>(DeleteCheck, model => model != null, 500);
            NextCommand = new OneTimeCommand(OnNextCommand, CanNextCommandExecute, 500);
            // InitChecks has to come before UpdateChecksListViewVisibility, which reads
            // Checks.Count.
            InitChecks();
            UpdateChecksListViewVisibility();
        }

        public ICommand AddCheckCommand { get; }

        public ICommand EditCheckCommand { get; }

        public ICommand DeleteCheckCommand { get; }

        public ICommand BackCommand => CloseCommand;

        public OneTimeCommand NextCommand { get; }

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

        /// <summary>
        /// Detaching first stops Clear from setting _hasChanges and re-raising Next's state.
        /// </summary>
        public void Dispose()
        {
            Checks.CollectionChanged -= OnChecksCollectionChanged;
            Checks.ForEach(model => model.Dispose());
            Checks.Clear();
        }

        /// <summary>
        /// The pushed transfers step starts its own calculation of the event as soon as it is
        /// constructed.
        /// </summary>
        private async void OnNextCommand()
        {
            await _navigationService.PushAsync(new TransfersStepViewModel(_event, _navigationService));
        }

        /// <summary>
        /// Next is allowed only when some bill in the event has a TotalSum above zero: bills
        /// totalling 0 and 12.5 enable it, while no bills or only zero totals disable it. It reads
        /// the event, not Checks, so a bill still in the event counts even after its row has been
        /// removed.
        /// </summary>
        private bool CanNextCommandExecute()
        {
            return _event.Checks.FirstOrDefault(c => c.TotalSum > 0) != null;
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

        private void InitChecks()
        {
            _event.Checks.ForEach(o => _checkService.AddIfNeed(o));
            var personViewModels = _event.Checks.Select(check => new EditCheckViewModel(false, check, _event, _navigationService));
            Checks = new ObservableCollection<IEditCheckViewModel>(personViewModels);
            _hasChanges = false;
            // Attaching after the collection is built keeps the initial bills from setting
            // _hasChanges.
            Checks.CollectionChanged += OnChecksCollectionChanged;
        }

        private void OnChecksCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _hasChanges = true;
            UpdateChecksListViewVisibility();
            NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The row is removed and disposed before the model is deleted on a worker thread; Next is
        /// re-evaluated once the bill has left the event.
        /// </summary>
        private async void DeleteCheck(IEditCheckViewModel checkViewModel)
        {
            Checks.Remove(checkViewModel);
            // The model is taken before Dispose releases the row.
            var check = checkViewModel.GetModel();
            checkViewModel.Dispose();
            await DeleteFromModel(check);
            NextCommand.RaiseCanExecuteChanged();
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
        /// The bill is added to the event on a worker thread before its edit page is pushed. The
        /// save callback appends a fresh row created with false, while the discard callback deletes
        /// the bill from the event.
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
        /// Totals edited on a pushed bill page change the event without changing Checks, so
        /// CollectionChanged does not fire for them; re-evaluating here picks up such totals.
        /// </summary>
        public void OnAppearing()
        {
            NextCommand.RaiseCanExecuteChanged();
        }
    }
}
