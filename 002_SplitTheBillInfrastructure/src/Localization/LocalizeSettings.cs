/*
 * Keeps the active culture in step with the stored settings language. The constructor subscribes
 * to the settings' Updated event and applies the current language at once. Setting CurrentCulture
 * pushes the culture to the resource strings and to ILocalize, writes its name back to the
 * settings, and raises this object's Updated. Dispose removes the subscription.
 */
using System;
using System.Globalization;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.LocalizedStrings;

namespace SplitTheBill.Infrastructure.Localization
{
    internal class LocalizeSettings : ILocalizeSettings
    {
        private readonly ILocalize _localize;
        private readonly ISettings _settings;
        private CultureInfo _currentCulture;

        public LocalizeSettings( ILocalize localize, ISettings settings )
        {
            _localize = localize;
            _settings = settings;

            _settings.Updated += OnSettingsUpdated;
            OnSettingsUpdated( _settings );
        }

        private void OnSettingsUpdated( IUpdatable obj )
        {
            // new CultureInfo throws for a null or unknown name, so the stored Language must be a
            // valid culture name.
            CurrentCulture = new CultureInfo( _settings.Language );
        }

        public CultureInfo CurrentCulture
        {
            get => _currentCulture;
            set
            {
                // If writing Language back makes the settings raise Updated, the handler builds an
                // equal culture and this check ends the cycle. Repeated equal values notify no
                // one.
                if ( Equals( _currentCulture, value ) )
                    return;

                _currentCulture = value;
                Resource.Culture = _currentCulture;
                _localize.SetLocale( _currentCulture );
                _settings.Language = value.Name;
                RaiseUpdated( this );
            }
        }

        public event Action<IUpdatable> Updated;

        private void RaiseUpdated( IUpdatable obj )
        {
            Updated?.Invoke( obj );
        }

        public void Dispose()
        {
            _settings.Updated -= OnSettingsUpdated;
        }
    }
}
