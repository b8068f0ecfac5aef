/*
 * Backs the results page by running the calculation service over the event, building a debt map
 * from the result, and exposing one PersonResultViewModel per calculated person. It also provides
 * visibility flags for the list, the empty label and the money-transfers button. It recalculates
 * once after construction on the main thread, and again whenever a person or check is removed from
 * the event or Recalculate is called. Failures are caught, shown as a localized alert and passed
 * to the crash logger; the previous list stays but the debt map is cleared. The person command
 * opens an editing copy of the chosen result, and the transfers command opens a page for the
 * current debt map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SplitTheBill.Domain.Calculated;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using SplitTheBill.ViewModels.PCL.Events.Calculated;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;
using Resource = SplitTheBill.LocalizedStrings.Resource;

namespace SplitTheBill.ViewModels.PCL.Carousel
{
    public class ResultsCarouselItemViewModel : ObservableObject, IResultsCarouselItemViewModel
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly ISettings _settings;
        private bool _isDebtMapButtonVisible;
        private IDebtMap _debtMap;

        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;
        /// <summary>
        /// Replaced as a whole on each successful recalculation and never mutated, so a single
        /// Persons notification announces the swap. It stays empty until the first calculation
        /// succeeds.
        /// </summary>
        private List<IPersonResultViewModel> _persons = new List<IPersonResultViewModel>();

        public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();

        public ResultsCarouselItemViewModel(IEvent @event, INavigationService navigationService)
        {
            _event = @event;
            _navigationService = navigationService;
            _settings = ApplicationContext.Instance.SettingsService.Settings;

            _settings.Updated += OnSettingsUpdated;
            _event.PersonRemoved += OnPersonRemoved;
            _event.CheckRemoved += OnCheckRemoved;
                
            OpenPersonResultCommand = new Command<IPersonResultViewModel>(OnOpenPersonResult, 
                                                                          (model) => model != null);
            OpenMoneyTransfersCommand = new OneTimeCommand(OnOpenMoneyTransfers, 500);
            
            UpdateResultsListViewVisibility();
            // The first calculation is queued on the UI thread, like every later one, so the bound
            // properties are raised there and recalculations never overlap.
            Device.BeginInvokeOnMainThread(Recalculate);
        }

        /// <summary>
        /// Removing a person or a check recalculates synchronously inside the event handler.
        /// </summary>
        private void OnPersonRemoved(IPerson obj)
        {
            Recalculate();
        }

        private void OnCheckRemoved(ICheck obj)
        {
            Recalculate();
        }

        private void UpdateResultsListViewVisibility()
        {
            // Mirrors the persons page: an empty result list shows the label, and any result shows
            // the list.
            IsEmptyResultsLabelVisible = _persons.Count == 0;
            IsResultsListViewVisible = !IsEmptyResultsLabelVisible;
        }

        public void Recalculate()
        {
            try
            {
                TryRecalculate();
            }
            catch (Exception e)
            {
                // The dialog task is not awaited, so the crash logger is called immediately after
                // the dialog is started.
                ApplicationContext.Instance.AlertDialogService.ShowDialogAsync(Resource.CalculationError,
                                                                               Resource.SomeErrorOccured,
                                                                               Resource.Yes,
                                                                               Resource.No);
                ApplicationContext.Instance.CrashLogger.Log(e);
            }
        }

        private async void OnOpenMoneyTransfers()
        {
            // _debtMap is null before the first successful calculation and after a failed one, and
            // in either case the command does nothing.
            if (_debtMap == null)
            {
                return;
            }

            await _navigationService.PushAsync<MoneyTransfersViewModel>(new MoneyTransfersViewModel(_event, _debtMap));
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            RaisePropertyChangedEvent(nameof(Title));
        }

        private async void OnOpenPersonResult(IPersonResultViewModel personResultViewModel)
        {
            await _navigationService.PushAsync<PersonResultViewModel>(
                (PersonResultViewModel) personResultViewModel.Edit());
        }

        /// <summary>
        /// Copies one calculated position into a display view model field by field, with no further
        /// computation.
        /// </summary>
        private static IPersonPositionInfoViewModel CreatePositionInfoViewModel(IPersonPositionInfo info)
        {
            return new PersonPositionInfoViewModel(info.ProductName,
                                                   info.Price,
                                                   info.Quantity,
                                                   info.DiscountPercent,
                                                   info.TotalSum);
        }

        #region IResultsCarouselItemViewModel

        public string Title => Resource.Results;
        public ICommand AddItemCommand { get; }

        public IReadOnlyCollection<IPersonResultViewModel> Persons => _persons;
        public ICommand OpenPersonResultCommand { get; }
        public ICommand OpenMoneyTransfersCommand { get; }

        public bool IsDebtMapButtonVisible
        {
            get => _isDebtMapButtonVisible;
            private set => SetProperty(ref _isDebtMapButtonVisible, value);
        }

        public bool IsEmptyResultsLabelVisible
        {
            get => _isEmptyPersonsLabelVisible;
            set => SetProperty(ref _isEmptyPersonsLabelVisible, value);
        }

        public bool IsResultsListViewVisible
        {
            get => _isPersonsListViewVisible;
            set => SetProperty(ref _isPersonsListViewVisible, value);
        }

        #endregion
        private void TryRecalculate()
        {
            // Cleared first so that an exception anywhere below leaves no stale debt map, while
            // _persons keeps the previous results.
            _debtMap = null;
            var calculationService = new CalculationService();
            ICalculatedEvent calculatedEvent = calculationService.Calculate(_event);

            var debtMapInvocation = new DebtMapProvider(calculatedEvent);
            // One debt map is built per calculation and shared by every result view model created
            // below.
            IDebtMap debtMap = debtMapInvocation.GetDebtMap();

            var results = new List<IPersonResultViewModel>();
            foreach (IPersonResult person in calculatedEvent.Persons)
            {
                results.Add(new PersonResultViewModel(person.Person, 
                    person.TotalSum,
                    person.TotalDebt,
                    person.Spent,
                    person.Positions.Select(CreatePositionInfoViewModel),
                    debtMap));
            }

            // State is assigned only after every result is built, so an exception in the loop
            // never leaves a half-filled list.
            _persons = results;
            _debtMap = debtMap;
            // The button shows only when PersonAndFromTransfers has at least one entry; with an
            // empty map it stays hidden.
            IsDebtMapButtonVisible = _debtMap.PersonAndFromTransfers.Count != 0;
            RaisePropertyChangedEvent(nameof(Persons));
            UpdateResultsListViewVisibility();
        }

        /// <summary>
        /// Detaches the three subscriptions made in the constructor; the result view models
        /// themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _settings.Updated -= OnSettingsUpdated;
            _event.PersonRemoved -= OnPersonRemoved;
            _event.CheckRemoved -= OnCheckRemoved;
        }
    }
}
