/*
 * Manages a check's product list. It loads product view models on a background task, adds and
 * deletes products through the product service, and keeps one current edit view model at a time.
 * Products starts empty and is replaced once loading finishes, with its notifications pushed to
 * the dispatcher. Adding a product, either from the add command or from EditCreatedProduct,
 * appends its view model to Products and opens it for editing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class ProductsViewModel : ObservableObject, IProductsViewModel
	{
		public ProductsViewModel(IEvent @event, ICheck check, INavigationService navigationService)
		{
			_event = @event;
			_check = check;
			_navigationService = navigationService;
			_productService = ApplicationContext.Instance.ProductService;

			AddProductCommand = new OneTimeCommand(AddProduct, 500);
			EditProductCommand = new Command<IProductViewModel>(OnEditProduct, model => model != null);
			DeleteProductCommand = new Command<IProductViewModel>(DeleteProduct, model => model != null);

			InitProductsAsync();
		}

		/// <summary>
		/// The row is removed and disposed at once, while removal from the check runs afterwards on
		/// a background task.
		/// </summary>
		private async void DeleteProduct(IProductViewModel productViewModel)
		{
			var product = productViewModel.GetModel();
			Products.Remove(productViewModel);
			productViewModel.Dispose();

			await Task.Factory.StartNew(() => _productService.Remove(_check, product));
		}

		private async void OnEditProduct(IProductViewModel productViewModel)
		{
			await EditProduct(productViewModel);
		}

		private Task EditProduct(IProductViewModel productViewModel)
		{
			var productEditViewModel = new EditProductViewModel(_event, _check, productViewModel, _navigationService);
			// Setting the property disposes the previous edit view model, so only one edit model
			// stays live.
			CurrentEditProductViewModel = productEditViewModel;

			return Task.CompletedTask;
		}

		private void InitProductsAsync()
		{
			InitializationTask = Task.Factory.StartNew(InitProducts);
		}

		private void InitProducts()
		{
			// Every product of the check goes through AddIfNeed on the service before any view
			// models are built.
			foreach (var product in _check.Products)
				_productService.AddIfNeed(product);

			var productViewModels = _check.Products.Select(product => new ProductViewModel(false, _check, product));
			// Products is assigned on the background thread. The notifications for it and for
			// IsInitializeCompleted are raised later through the dispatcher.
			Products = new ObservableCollection<IProductViewModel>(productViewModels);

			IsInitializeCompleted = true;
			Dispatcher.Instance.Push(() =>
				{
					RaisePropertyChangedEvent("Products");
					RaisePropertyChangedEvent("IsInitializeCompleted");
				});
		}

		private void AddProduct()
		{
			var product = new Product { Name = LocalizedStrings.Resource.ProductName, Quantity = 1 };
			_productService.AddProduct(_event, _check, product);

			// The product is already in the check at this point, so isCreating is false.
			// EditCreatedProduct passes true for a product it receives from outside.
			var productViewModel = new ProductViewModel(isCreating: false, check: _check, product: product);
			EditCreatedProductViewModel(productViewModel);
		}

		private Task EditCreatedProductViewModel(ProductViewModel productViewModel)
		{
			Products.Add(productViewModel);
			return EditProduct(productViewModel);
		}

		public Task EditCreatedProduct(IProduct product)
		{
			var productViewModel = new ProductViewModel(isCreating: true, check: _check, product: product);
			return EditCreatedProductViewModel(productViewModel);
		}

		public ObservableCollection<IProductViewModel> Products { get; private set; } = new ObservableCollection<IProductViewModel>();

		public ICommand AddProductCommand { get; }

		public ICommand EditProductCommand { get; }

		public ICommand DeleteProductCommand { get; }

		public IEditProductViewModel CurrentEditProductViewModel
		{
			get => _currentEditProductViewModel;
			set
			{
				if (_currentEditProductViewModel != value)
				{
					_currentEditProductViewModel?.Dispose();
					_currentEditProductViewModel = value;
					RaisePropertyChangedEvent("CurrentEditProductViewModel");
				}
			}
		}

		public void Dispose()
		{
			// Disposing every product view model removes their product and error subscriptions.
			// The current edit view model is disposed last.
			Products.ForEach(model => model.Dispose());
			Products.Clear();

			CurrentEditProductViewModel?.Dispose();
		}

		public bool IsInitializeCompleted { get; private set; }

		public Task InitializationTask { get; private set; }
		private readonly IEvent _event;
		private readonly ICheck _check;
		private readonly INavigationService _navigationService;
		private readonly IProductService _productService;

		private IEditProductViewModel _currentEditProductViewModel;
	}
}
