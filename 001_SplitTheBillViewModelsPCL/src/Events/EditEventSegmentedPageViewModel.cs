/*
 * Drives the event editor as four pages: event details, persons, checks and results.
 * SelectedPageType chooses the page and CurrentSelectedViewModel follows it. The next command
 * steps through the pages and the add command forwards to the add action of the page passed in.
 * Save and close behaviour comes from SaveViewModel, with HasChanges deciding whether a new event
 * is worth keeping.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.PCL.Carousel;
using SplitTheBill.ViewModels.PCL.Carousel.Checks;
using SplitTheBill.ViewModels.PCL.Carousel.Event;
using SplitTheBill.ViewModels.PCL.Carousel.Persons;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.LocalizedStrings;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public class EditEventSegmentedPageViewModel : SaveViewModel, IEditEventSegmentedPageViewModel
    {
        private readonly IEvent _event;
        private EditEventSelectedPageType _selectedPageType;

        private string _headerText;

        public EditEventSegmentedPageViewModel(bool isCreating, IEvent @event, INavigationService navigationService)
            : base(isCreating)
        {
            _event = @event;

            EventCarouselItemViewModel = new EventCarouselItemViewModel(@event);
            PersonsCarouselItemViewModel = new PersonsCarouselItemViewModel(@event, navigationService);
            ChecksCarouselItemViewModel = new ChecksCarouselItemViewModel(@event, navigationService);
            ResultsCarouselItemViewModel = new ResultsCarouselItemViewModel(@event, navigationService);

            // The setter ignores a value equal to the field. If Event equals the field's default,
            // nothing happens here, which is why the constructor calls
            // UpdateCurrentSelectedViewModel explicitly at the end.
            SelectedPageType = EditEventSelectedPageType.Event;
            AddItemCommand = new Command<EditEventSelectedPageType>(OnAddItemCommand);
            NextCommand = new Command(OnNextCommand);

            // This assigns the field directly, so no change notification is raised while the
            // object is still being built.
            _headerText = isCreating ? Resource.NewEvent : Resource.EditEvent;

            UpdateCurrentSelectedViewModel();
        }

        protected override Task<bool> HasChanges()
        {
            var originalName = Resource.NewEvent;
            // The name is compared with the localized default name in the current language. A new
            // event with that name and no checks or persons counts as unchanged, and closing it
            // discards it without asking.
            return Task.FromResult(_event.Name != originalName || _event.Checks.Count > 0 || _event.Persons.Count > 0);
        }

        /// <summary>
        /// Advances by numeric enum value; on the last page it stays there.
        /// </summary>
        private void OnNextCommand()
        {
            if (SelectedPageType == EditEventSelectedPageType.Results)
                return;
            // This assumes the page values are consecutive integers with Results last. A gap would
            // produce an undefined value, and UpdateCurrentSelectedViewModel would then throw.
            var selectedType = (int)SelectedPageType;
            selectedType++;
            SelectedPageType = (EditEventSelectedPageType)selectedType;
        }

        private void OnAddItemCommand(EditEventSelectedPageType editEventSelectedPageType)
        {
            switch (editEventSelectedPageType)
            {
                case EditEventSelectedPageType.Persons:
                    // The page's own command does the work. A null parameter is passed because
                    // those commands take none.
                    PersonsCarouselItemViewModel.AddPersonCommand.Execute(null);
                    return;

                case EditEventSelectedPageType.Checks:
                    ChecksCarouselItemViewModel.AddCheckCommand.Execute(null);
                    return;

                case EditEventSelectedPageType.Event:
                // Pages that have no list to add to ignore the request. Any undefined value falls
                // through to the exception below.
                case EditEventSelectedPageType.Results:
                    return;

                default:
                    throw new ArgumentOutOfRangeException(nameof(editEventSelectedPageType), editEventSelectedPageType, null);
            }
        }

        public IEventCarouselItemViewModel EventCarouselItemViewModel { get; }
        public IPersonsCarouselItemViewModel PersonsCarouselItemViewModel { get; }
        public IChecksCarouselItemViewModel ChecksCarouselItemViewModel { get; }
        public IResultsCarouselItemViewModel ResultsCarouselItemViewModel { get; }

        public ICarouselItemViewModel CurrentSelectedViewModel { get; private set; }

        public EditEventSelectedPageType SelectedPageType
        {
            get => _selectedPageType;
            set
            {
                if (_selectedPageType == value)
                    return;

                _selectedPageType = value;
                // This handler runs before PropertyChanged and before CurrentSelectedViewModel is
                // switched, so it still sees the previous page's view model.
                SelectedPageTypeChanged();
                RaisePropertyChangedEvent(nameof(SelectedPageType));

                UpdateCurrentSelectedViewModel();
            }
        }

        private void UpdateCurrentSelectedViewModel()
        {
            switch (SelectedPageType)
            {
                case EditEventSelectedPageType.Event:
                    CurrentSelectedViewModel = EventCarouselItemViewModel;
                    break;

                case EditEventSelectedPageType.Persons:
                    CurrentSelectedViewModel = PersonsCarouselItemViewModel;
                    break;

                case EditEventSelectedPageType.Checks:
                    CurrentSelectedViewModel = ChecksCarouselItemViewModel;
                    break;

                case EditEventSelectedPageType.Results:
                    CurrentSelectedViewModel = ResultsCarouselItemViewModel;
                    // Results are recomputed each time their page is shown, so edits made on the
                    // other pages appear.
                    ResultsCarouselItemViewModel.Recalculate();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // CurrentSelectedViewModel has a plain private setter, so the change notification has
            // to be raised here.
            RaisePropertyChangedEvent(nameof(CurrentSelectedViewModel));
        }

        public ICommand AddItemCommand { get; }
        public ICommand NextCommand { get; }

        public string HeaderText
        {
            get => _headerText;
            set => SetProperty(ref _headerText, value);
        }

        public void Dispose()
        {
            EventCarouselItemViewModel.Dispose();
            PersonsCarouselItemViewModel.Dispose();
            ChecksCarouselItemViewModel.Dispose();
            ResultsCarouselItemViewModel.Dispose();
        }

        /// <summary>
        /// Starting with an empty handler lets the setter invoke the event without checking for
        /// null.
        /// </summary>
        public event Action SelectedPageTypeChanged = () => { };
    }
}
