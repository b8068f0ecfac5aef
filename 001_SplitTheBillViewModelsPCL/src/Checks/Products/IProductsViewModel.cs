/*
 * An observable product list with add, edit and delete commands; it also holds the currently open
 * editor, and EditCreatedProduct opens one for a given domain product.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IProductsViewModel : IViewModel, IHaveAsyncInitialization, IDisposable
    {
        ObservableCollection<IProductViewModel> Products { get; }
       
        ICommand AddProductCommand { get; }
        ICommand EditProductCommand { get; }
        ICommand DeleteProductCommand { get; }

        Task EditCreatedProduct(IProduct product);
        IEditProductViewModel CurrentEditProductViewModel { get; set; }
    }
}
