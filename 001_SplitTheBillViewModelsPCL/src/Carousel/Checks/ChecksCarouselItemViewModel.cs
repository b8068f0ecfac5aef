/*
 * Shows an event's checks as a carousel page. Each check is wrapped in an edit view model, and the
 * label and list visibility flags follow the collection count. Adding a check puts it into the
 * service on a background task and opens an editor; a row is appended only on save, and discarding
 * removes the check again. Deleting removes and disposes the row first, then removes the check
 * from the service in the background. Dispose undoes the settings and collection subscriptions
 * made in the constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Checks.Payments;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Carousel.Checks
{
    /// <inheritdoc />
    public class ChecksCarouselItemViewModel : ObservableObject, IChecksCarouselItemViewModel
    {
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;
        private readonly ICheckService _checkService;
        private readonly ISettings _settings;
        private bool _isEmptyPersonsLabelVisible;
        private bool _isPersonsListViewVisible;

        public ChecksCarouselItemViewModel(IEvent @event, INavigationService navigationService)
        {
            _event = @event;
            _navigationService = navigationService;

            // Both dependencies come from the ApplicationContext singleton, not from the
            // constructor arguments.
            _checkService = ApplicationContext.Instance.CheckService;
            _settings = ApplicationContext.Instance.SettingsService.Settings;

            AddCheckCommand = new OneTimeCommand(AddCheck, 500);
            // CanExecute is false for a null parameter, so a binding with no item passed does
            // nothing.
            EditCheckCommand = new Command<IEditCheckViewModel>(EditCheck, model => model != null);
            DeleteCheckCommand = new Command<IEditCheckViewModel>(DeleteCheck, model => model != null);
            // Title is read from localized resources, so each settings update raises a Title
            // change; Dispose removes this handler.
            _settings.Updated += OnSettingsUpdated;

            // InitChecks must run first: it assigns Checks, and UpdatePersonsListViewVisibility
            // reads Checks.Count.
            InitChecks();
            UpdatePersonsListViewVisibility();
        }

        private void UpdatePersonsListViewVisibility()
        {
            // Exactly one flag is true. With zero checks the empty label shows; with one or more
            // the list shows.
            IsEmptyChecksLabelVisible = Checks.Count == 0;
            IsChecksListViewVisible = !IsEmptyChecksLabelVisible;
        }

        public ICommand AddCheckCommand { get; }
        public ICommand EditCheckCommand { get; }
        public ICommand DeleteCheckCommand { get; }
        public ObservableCollection<IEditCheckViewModel> Checks { get; private set; }
        public bool IsEmptyChecksLabelVisible
        {
            get => _isEmptyPersonsLabelVisible;
            set => SetProperty(ref _isEmptyPersonsLabelVisible, value);
        }

        public bool IsChecksListViewVisible
        {
            get => _isPersonsListViewVisible;
            set => SetProperty(ref _isPersonsListViewVisible, value);
        }

        private void InitChecks()
        {
            // Every check of the event is registered with the service before view models are built
            // over it.
            foreach (var check in _event.Checks)
            {
                _checkService.AddIfNeed(check);
            }

            // List rows are built with false as the first argument, while AddCheck builds its
            // editor with true.
            var models = _event.Checks.Select(check => new EditCheckViewModel(false, check, _event, _navigationService));
            Checks = new ObservableCollection<IEditCheckViewModel>(models);

            // Later adds and removes re-run the visibility update, so the flags track the list
            // without explicit calls.
            Checks.CollectionChanged += OnChecksCollectionChanged;
        }

        private void OnChecksCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdatePersonsListViewVisibility();
        }

        private async void DeleteCheck(IEditCheckViewModel checkViewModel)
        {
            // The row is removed and disposed before the service removal is awaited, so the list
            // updates at once. The model is taken before Dispose.
            Checks.Remove(checkViewModel);
            var check = checkViewModel.GetModel();

            checkViewModel.Dispose();
            
            await DeleteFromModel(check);
        }

        private async Task DeleteFromModel(ICheck check)
        {
            // The service removal runs on a pool thread through StartNew, and the caller resumes
            // after it finishes.
            await Task.Factory.StartNew(() => _checkService.Remove(_event, check));
        }

        private async void EditCheck(IEditCheckViewModel check)
        {
            // Edit returns the interface type. The cast to EditCheckViewModel throws
            // InvalidCastException if another implementation is returned.
            await _navigationService.PushAsync<EditCheckViewModel>((EditCheckViewModel) check.Edit());
        }

        private async void AddCheck()
        {
            var check =
                new Check
                {
                    Name = LocalizedStrings.Resource.BillName
                };

            // The check is attached to the event before the editor opens, so the editor works on a
            // check the event already holds.
            await Task.Factory.StartNew(() => _checkService.AddCheckToEvent(_event, check));

            var editCheckModel = new EditCheckViewModel(true, check, _event, _navigationService);

            // Saving appends a new row built over the same check. Discarding calls
            // DeleteFromModel, which takes the unsaved new check back out of the event.
            editCheckModel.OnSave(() => Checks.Add(new EditCheckViewModel(false, check, _event, _navigationService)))
                .OnDiscardChanges(async () => await DeleteFromModel(check));

            await _navigationService.PushAsync(editCheckModel);
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            RaisePropertyChangedEvent(nameof(Title));
        }

        /// <summary>
        /// The value is re-read from resources on each get, so raising the change picks up the
        /// current resource text.
        /// </summary>
        public string Title => LocalizedStrings.Resource.Bills;
        public ICommand AddItemCommand => AddCheckCommand;

        /// <summary>
        /// Handlers are detached before Clear, so clearing the collection does not trigger a
        /// visibility update.
        /// </summary>
        public void Dispose()
        {
            Checks.CollectionChanged -= OnChecksCollectionChanged;
            _settings.Updated -= OnSettingsUpdated;
            Checks.ForEach(model => model.Dispose());
            Checks.Clear();
        }
    }
}
