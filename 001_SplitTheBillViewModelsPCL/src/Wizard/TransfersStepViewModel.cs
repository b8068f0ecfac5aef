/*
 * Shows the result of splitting an event's bills, with per-person totals and, when transfers
 * exist, access to the debt map. The calculation starts on a worker thread from the constructor
 * without being awaited. It builds a calculated event, a debt map and one result row per person,
 * then publishes them together. Failures are reported through a dialog and the crash logger
 * instead of propagating, and Back pops one page while Next returns to the navigation root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Calculated;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.Infrastructure;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Carousel;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using SplitTheBill.ViewModels.PCL.Events.Calculated;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Wizard
{
    public class TransfersStepViewModel : ObservableObject, IViewModel, IDisposable
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;

        private bool _isDebtMapButtonVisible;
        private IDebtMap _debtMap;
        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;
        private List<IPersonResultViewModel> _persons = new List<IPersonResultViewModel>();

        public TransfersStepViewModel(IEvent @event, INavigationService navigationService)
        {
            _event = @event;
            this._navigationService = navigationService;
            OpenPersonResultCommand = new Command<IPersonResultViewModel>(OnOpenPersonResult, model => model != null);
            OpenMoneyTransfersCommand = new OneTimeCommand(OnOpenMoneyTransfers, 500);
            BackCommand = new OneTimeCommand(async () => await _navigationService.PopAsync(), 500);
            NextCommand = new OneTimeCommand(OnNextCommand, 500);
            // The task is not awaited, so Persons starts empty and is filled once Recalculate
            // finishes.
            Task.Factory.StartNew(TryRecalculate);
        }

        private async void OnNextCommand()
        {
            await _navigationService.PopToRootAsync(true);
        }

        private void TryRecalculate()
        {
            try
            {
                Recalculate();
            }
            catch (System.Exception er)
            {
                // The dialog call is not awaited; the error is logged right after the dialog is
                // started.
                ApplicationContext.Instance.AlertDialogService.ShowDialogAsync(Resource.CalculationError, Resource.SomeErrorOccured, Resource.Yes, Resource.No);
                ApplicationContext.Instance.CrashLogger.Log(er);
            }
        }

        private async void OnOpenMoneyTransfers()
        {
            // _debtMap is null while a calculation runs or after one fails, so the command does
            // nothing until results exist.
            if (_debtMap == null)
            {
                return;
            }
            await _navigationService.PushAsync(new MoneyTransfersViewModel(_event, _debtMap));
        }

        private async void OnOpenPersonResult(IPersonResultViewModel personResultViewModel)
        {
            var result = (PersonResultViewModel) personResultViewModel.Edit();
            await _navigationService.PushAsync(result);
        }

        /// <summary>
        /// Copies the fields of one calculated position into a row view model; it serves as the
        /// projection for each person's positions.
        /// </summary>
        private static IPersonPositionInfoViewModel CreatePositionInfoViewModel(IPersonPositionInfo info)
        {
            return new PersonPositionInfoViewModel(info.ProductName, info.Price, info.Quantity, info.DiscountPercent, info.TotalSum);
        }

        /// <summary>
        /// Returns whatever list Recalculate last assigned. Changes are signalled by replacing the
        /// list and raising Persons, not by a collection event.
        /// </summary>
        public IReadOnlyCollection<IPersonResultViewModel> Persons => _persons;

        public ICommand OpenPersonResultCommand { get; }

        public ICommand OpenMoneyTransfersCommand { get; }

        public ICommand BackCommand { get; }

        public ICommand NextCommand { get; }

        public bool IsDebtMapButtonVisible
        {
            get { return _isDebtMapButtonVisible; }
            private set { SetProperty(ref _isDebtMapButtonVisible, value); }
        }

        public bool IsEmptyResultsLabelVisible
        {
            get { return _isEmptyPersonsLabelVisible; }
            set { SetProperty(ref _isEmptyPersonsLabelVisible, value); }
        }

        public bool IsResultsListViewVisible
        {
            get { return _isPersonsListViewVisible; }
            set { SetProperty(ref _isPersonsListViewVisible, value); }
        }

        /// <summary>
        /// When called from the constructor's task, this runs on that worker thread, so its
        /// property change notifications are raised from that thread.
        /// </summary>
        public void Recalculate()
        {
            _debtMap = null;
            var service = new CalculationService();
            var calculatedEvent = service.Calculate(_event);
            var debtMap = new DebtMapProvider(calculatedEvent).GetDebtMap();
            // Rows are collected in a local list and assigned only after all of them are built, so
            // Persons never exposes a partial result.
            var persons = new List<IPersonResultViewModel>();

            foreach (var person in calculatedEvent.Persons)
            {
                persons.Add(new PersonResultViewModel(
                    person.Person,
                    person.TotalSum,
                    person.TotalDebt,
                    person.Spent,
                    person.Positions.Select(CreatePositionInfoViewModel),
                    debtMap));
            }

            _persons = persons;
            _debtMap = debtMap;
            // The button shows only when PersonAndFromTransfers has at least one entry; a count of
            // zero hides it.
            IsDebtMapButtonVisible = _debtMap.PersonAndFromTransfers.Count != 0;
            RaisePropertyChangedEvent(nameof(Persons));
        }

        public void Dispose() { }
    }
}
