/*
 * Gives bindings localized strings by resource name, through a method or an indexer, in the
 * culture set on the resources at lookup time. It raises change for all properties when the
 * settings object reports an update, so indexer bindings re-read their strings; Dispose removes
 * that subscription.
 */
using System;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;

namespace SplitTheBill.ViewModels.PCL
{
    public class ResourcesViewModel : ObservableObject, IDisposable
    {
        public static readonly ResourcesViewModel Instance = new ResourcesViewModel();
        private readonly ISettings _settings;
        public ResourcesViewModel()
        {
            _settings = ApplicationContext.Instance.SettingsService.Settings;
            ((IUpdatable) _settings).Updated += OnSettingsUpdated;
        }

        private void OnSettingsUpdated(IUpdatable obj)
        {
            RaiseAllPropertiesChanged();
        }

        public string GetString(string resourceName)
        {
            // ResourceManager returns null when no resource has this name.
            return Resource.ResourceManager.GetString(resourceName, Resource.Culture);
        }

        public string this[string key] => GetString(key);

        public void Dispose()
        {
            ((IUpdatable) _settings).Updated -= OnSettingsUpdated;
        }
    }
}
