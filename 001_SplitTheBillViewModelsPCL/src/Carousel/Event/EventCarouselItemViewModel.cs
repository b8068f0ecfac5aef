/*
 * Wraps an event's name and date for editing in the carousel. Each setter writes straight into the
 * domain object and raises a change only when the value differs. The Title change is re-raised on
 * settings updates through a subscription made in the constructor, which Dispose removes.
 */
using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Carousel.Event
{
    /// <inheritdoc />
    public class EventCarouselItemViewModel : ObservableObject, IEventCarouselItemViewModel
    {
        private readonly IEvent _event;
        private readonly ISettings _settings;

        public string Title => LocalizedStrings.Resource.Event;
        public ICommand AddItemCommand { get; }

        public EventCarouselItemViewModel(IEvent @event)
        {
            _event = @event;
            // The settings subscription below keeps this instance reachable from the settings
            // object until Dispose runs.
            _settings = ApplicationContext.Instance.SettingsService.Settings;
            _settings.Updated += OnSettingsUpdated;
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            RaisePropertyChangedEvent(nameof(Title));
        }

        public string Name
        {
            get => _event.Name;
            set
            {
                // Writing back an equal value, such as the same name text, changes nothing and
                // raises no notification.
                if(_event.Name == value)
                    return;

                _event.Name = value;
                RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public DateTime Date
        {
            get => _event.Date;
            set
            {
                // DateTime equality compares ticks. A different time of day on the same date still
                // counts as a change and is written.
                if(_event.Date == value)
                    return;

                _event.Date = value;
                RaisePropertyChangedEvent(nameof(Date));
            }
        }

        public void Dispose()
        {
            _settings.Updated -= OnSettingsUpdated;
        }
    }
}
