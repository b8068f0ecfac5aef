/*
 * Wraps one person of an event for editing and display, passing Name and IsSharingEquallyByDefault
 * straight through to the domain person and raising property-change notifications. The constructor
 * subscribes to settings, person, event and validation-error notifications, and Dispose
 * unsubscribes all four, so each instance should be disposed once it is no longer shown.
 * Validation errors flow from the person's error info into ErrorViewModel as the first message.
 * The used-products command pushes a page built from the same event and person.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;
using Resource = SplitTheBill.LocalizedStrings.Resource;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    public class PersonViewModel : SaveViewModel,
                                   IPersonViewModel
    {
        private readonly IPerson _person;
        private readonly IEvent _event;
        private readonly INavigationService _navigationService;

        public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();
        private readonly IPersonDataErrorInfo _dataErrorInfo;
        private readonly ISettings _settings;

        public PersonViewModel(bool isCreating, 
            IPerson person, 
            IEvent @event,
            INavigationService navigationService) : base(isCreating)
        {
            _person = person;
            _event = @event;
            _navigationService = navigationService;
            // The error info is fetched for this particular person, so ErrorViewModel reflects
            // only this person's validation state.
            _dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetPersonError(_person);
            _settings = ApplicationContext.Instance.SettingsService.Settings;
            
            OpenUsedProductsCommand = new Command(OnOpenUsedProducts);
            _settings.Updated += OnSettingsUpdated;
            _person.Updated += OnUpdated;
            _event.Updated += OnEventUpdated;
            _dataErrorInfo.Changed += OnErrorInfoChanged;
            // Called once directly so that any error already present is shown before the first
            // Changed notification arrives.
            OnErrorInfoChanged();
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            RaisePropertyChangedEvent(nameof(IsExtendedApplicationMode));
        }

        #region EditableViewModel

        /// <summary>
        /// Compares against the localized default name and a true sharing flag. For example, if the
        /// name still equals Resource.PersonName and the flag is true, the result is false;
        /// renaming the person or clearing the flag makes it true.
        /// </summary>
        protected override Task<bool> HasChanges()
        {
            string personName = Resource.PersonName;

            return Task.FromResult(_person.Name != personName || !_person.IsSharingEquallyByDefault);
        }

        #endregion

        private void OnErrorInfoChanged()
        {
            ErrorViewModel.ErrorText = _dataErrorInfo.FirstErrorOrEmpty;
        }

        private void OnEventUpdated(IUpdatable obj)
        {
            RaisePropertyChangedEvent(nameof(IsExistsProducts));
        }

        private async void OnOpenUsedProducts()
        {
            await _navigationService.PushAsync(new UsedProductsViewModel(_event, _person));
        }

        private void OnUpdated(IUpdatable item)
        {
            // Any change to the underlying person can affect every exposed property, so all of
            // them are refreshed rather than naming each one.
            RaiseAllPropertiesChanged();
        }

        #region IPersonViewModel

        public Guid Guid => _person.Guid;

        public string Name
        {
            get => _person.Name;
            set
            {
                // Equal values return early, so neither the model write nor a change notification
                // happens for a no-op assignment.
                if (_person.Name == value)
                {
                    return;
                }

                _person.Name = value;
                RaisePropertyChangedEvent();
            }
        }

        public bool IsSharingEquallyByDefault
        {
            get => _person.IsSharingEquallyByDefault;
            set
            {
                if (_person.IsSharingEquallyByDefault == value)
                {
                    return;
                }

                _person.IsSharingEquallyByDefault = value;
                RaisePropertyChangedEvent();
            }
        }

        /// <summary>
        /// True when at least one check of the event has a product, and false when the event has no
        /// checks. It depends on event state rather than on the person, which is why OnEventUpdated
        /// re-raises it.
        /// </summary>
        public bool IsExistsProducts => _event.Checks.Any(check => check.Products.Count != 0);

        public bool IsExtendedApplicationMode => _settings.IsExtendedApplicationMode;

        public ICommand OpenUsedProductsCommand { get; }

        /// <summary>
        /// Returns a fresh, non-creating wrapper over the same person, event and navigation
        /// service. It has its own subscriptions and therefore needs its own Dispose.
        /// </summary>
        public IPersonViewModel Edit()
        {
            return new PersonViewModel(false, _person, _event, _navigationService);
        }

        public IPerson GetModel()
        {
            return _person;
        }

        #endregion
        
        /// <summary>
        /// Must mirror the four subscriptions made in the constructor exactly, or the domain
        /// objects keep calling back into this instance.
        /// </summary>
        public void Dispose()
        {
            _settings.Updated -= OnSettingsUpdated;
            _person.Updated -= OnUpdated;
            _event.Updated -= OnEventUpdated;
            _dataErrorInfo.Changed -= OnErrorInfoChanged;
        }
    }
}
