/*
 * Read-only product view model for demo pages that reads name, price and quantity straight from
 * the wrapped product. Its setters accept values and discard them, and no change event is raised.
 * Both commands only pop the current page through the shared navigation service.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public class DemoProductViewModel : IProductViewModel
    {
        private readonly IProduct _product;
        public bool IsInitializeCompleted { get; } = true;
        public Task InitializationTask { get; } = Task.FromResult(true);
        public Guid Guid { get; } = Guid.NewGuid();
        public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();

        public DemoProductViewModel(IProduct product)
        {
            _product = product;
            // The Name setter ignores its value, so this assignment has no effect and Name still
            // reads from the product.
            Name = _product.Name;
        }

        public string Name
        {
            get => _product.Name;
            set { }
        }

        public double Price
        {
            get => _product.Price;
            set { }
        }

        public double Quantity
        {
            get => _product.Quantity;
            set { }
        }

        /// <summary>
        /// Declared for the interface but never raised here.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A demo is never saved: saving and closing both just close the page.
        /// </summary>
        public bool IsCreating => false;
        /// <summary>
        /// Created once per instance, and PopAsync is awaited inside the command's async lambda.
        /// </summary>
        public ICommand CloseCommand { get; } = new Xamarin.Forms.Command(async () => await NavigationService.Instance.PopAsync());
        public ICommand SaveCommand => CloseCommand;
        public bool IsForceSave => false;

        public void SetForceSaveIfNeeded()
        {
        }

        public void OnClosePage()
        {
        }

        /// <summary>
        /// Returns the same product object that was passed in.
        /// </summary>
        public IProduct GetModel()
        {
            return _product;
        }

        public void Dispose()
        {
            
        }
    }
}
