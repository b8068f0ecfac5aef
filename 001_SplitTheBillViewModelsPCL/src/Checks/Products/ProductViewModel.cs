/*
 * Edits one product through its properties, writing changes to the product and copying its first
 * validation error into ErrorViewModel. The first constructor wraps an existing product and is
 * ready at once. The second creates a default product and, on a background task, adds it to the
 * check through the product service and subscribes to its error info. When that task ends, it
 * marks initialization complete and raises all notifications through the dispatcher. Dispose
 * defers itself until that task has completed.
 */
using System;
using System.Threading.Tasks;
using SplitTheBill.Domain;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class ProductViewModel : SaveViewModel, IProductViewModel
	{
		public ProductViewModel(bool isCreating, ICheck check, IProduct product) : base(isCreating)
		{
			_dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetProductError(check, product);
			_product = product;
			_product.Updated += OnUpdated;
			_dataErrorInfo.Changed += OnErrorInfoChanged;
			OnErrorInfoChanged();

			InitializationTask = Task.FromResult(true);
			IsInitializeCompleted = true;
		}

		public ProductViewModel(IEvent @event, ICheck check, IProductService productService) : base(true)
		{
			var product = new Product { Name = Resource.ProductName, Quantity = 1 };
			_product = product;
			_product.Updated += OnUpdated;

			// Until this task finishes, _dataErrorInfo is null and ErrorViewModel holds no error
			// text, so anything relying on validation needs InitializationTask to have completed.
			InitializationTask = Task.Factory.StartNew(() =>
				{
					productService.AddProduct(@event, check, product);
					_dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetProductError(check, product);
					_dataErrorInfo.Changed += OnErrorInfoChanged;
					OnErrorInfoChanged();
				}).ContinueWith(OnInitializationTaskCompleted);
		}

		protected override Task<bool> HasChanges()
		{
			var productName = Resource.ProductName;
			// Any departure from the defaults set by the second constructor (localized name,
			// quantity 1, price 0) counts as a change; e.g. quantity 2 with price 0 returns true.
			return Task.FromResult(Name != productName || Quantity != 1 || Price != 0);
		}

		private void OnInitializationTaskCompleted(Task task)
		{
			IsInitializeCompleted = true;
			Dispatcher.Instance.Push(RaiseAllPropertiesChanged);
		}

		public bool IsInitializeCompleted { get; private set; }

		public Task InitializationTask { get; }

		public Guid Guid => _product.Guid;

		public string Name
		{
			get => _product.Name;
			set
			{
				if (_product.Name == value)
					return;

				_product.Name = value;
				RaisePropertyChangedEvent(nameof(Name));
			}
		}

		public double Price
		{
			get => _product.Price;
			set
			{
				if (_product.Price == value)
					return;

				_product.Price = value;
				RaisePropertyChangedEvent(nameof(Price));
				RaisePropertyChangedEvent(nameof(Total));
			}
		}

		/// <summary>
		/// Recomputed on each read; e.g. quantity 3 at price 2.5 gives 7.5. This is why the Price
		/// and Quantity setters also raise Total.
		/// </summary>
		public double Total => Quantity * Price;

		public double Quantity
		{
			get => _product.Quantity;
			set
			{
				if (_product.Quantity == value)
					return;

				_product.Quantity = value;
				RaisePropertyChangedEvent(nameof(Quantity));
				RaisePropertyChangedEvent(nameof(Total));
			}
		}
		public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();

		public IProduct GetModel()
		{
			return _product;
		}

		private void OnUpdated(IUpdatable item)
		{
			RaiseAllPropertiesChanged();
		}

		private void OnErrorInfoChanged()
		{
			ErrorViewModel.ErrorText = _dataErrorInfo.FirstErrorOrEmpty;
		}

		public void Dispose()
		{
			// The background constructor sets the error info only when its task has finished.
			if (!InitializationTask.IsCompleted)
			{
				InitializationTask.ContinueWith(task => Dispose());
				return;
			}
			_product.Updated -= OnUpdated;
			_dataErrorInfo.Changed -= OnErrorInfoChanged;
		}

		private readonly IProduct _product;
		private IDataErrorInfo _dataErrorInfo;
	}
}
