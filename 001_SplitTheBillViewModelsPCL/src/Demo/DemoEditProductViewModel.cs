/*
 * Simplified product editing view model for demo examples. It takes a description, a product and
 * person positions, wraps the product in a DemoProductViewModel and exposes the rest as fixed
 * values. Hints are reported as disabled and initialization as finished, so the page shows the
 * example at once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class DemoEditProductViewModel : ObservableObject, IEditProductViewModel
    {
        public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();
        public bool IsHintsDisabled { get; } = true;
        public bool IsInitializeCompleted { get; } = true;
        /// <summary>
        /// An already completed task, so anything awaiting initialization continues immediately.
        /// </summary>
        public Task InitializationTask { get; } = Task.FromResult(true);

        public DemoEditProductViewModel(string description, 
                                        IProduct product,
                                        IEnumerable<IPersonPositionViewModel> positions)
        {
            DemoDescription = description;
            ProductViewModel = new DemoProductViewModel(product);

            // Copies the positions into a new observable collection, so later changes to the
            // passed sequence are not seen.
            PositionPersons = new ObservableCollection<IPersonPositionViewModel>(positions);
        }

        public string Title => Resource.EditProduct;
        public string DemoDescription { get; }

        public IProductViewModel ProductViewModel { get; }
        public ObservableCollection<IPersonPositionViewModel> PositionPersons { get; }

        public bool IsSharingEqually { get; set; }
        /// <summary>
        /// SettingsCommand and MuteHintsCommand are never assigned and stay null.
        /// </summary>
        public ICommand SettingsCommand { get; }
        public ICommand MuteHintsCommand { get; }

        public void Dispose()
        {

        }
    }
}
