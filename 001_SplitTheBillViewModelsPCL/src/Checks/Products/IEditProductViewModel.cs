/*
 * Contract for a product-editing screen a view binds to: the product being edited, its errors, a
 * live list of per-person positions, and commands for settings and muting hints.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IEditProductViewModel : IViewModel, IDisposable, IHaveAsyncInitialization
    {
        string Title { get; }
        string DemoDescription { get; }
        IProductViewModel ProductViewModel { get; }
        IErrorViewModel ErrorViewModel { get; }
        ObservableCollection<IPersonPositionViewModel> PositionPersons { get; }
        /// <summary>
        /// The only writable member here, so a bound control can toggle it.
        /// </summary>
        bool IsSharingEqually { get; set; }
        bool IsHintsDisabled { get; }

        ICommand SettingsCommand { get; }
        ICommand MuteHintsCommand { get; }
    }
}
