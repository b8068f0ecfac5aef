/*
 * Backs the page that edits one product of a check, showing each person's share of it as
 * PersonPositionViewModel items and forwarding save and close to the wrapped product view model.
 * Setup runs after that view model's initialization: it builds the share list, works out whether
 * everyone shares equally, and subscribes to validation and to the check's position map. Map
 * updates rebuild the whole list, while added positions for this product are appended one at a
 * time. Dispose detaches those handlers and disposes every item.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using SplitTheBill.ViewModels.PCL.Extensions;
using SplitTheBill.ViewModels.PCL.Settings;
using Command = Xamarin.Forms.Command;
using IDataErrorInfo = SplitTheBill.Infrastructure.Validation.IDataErrorInfo;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class EditProductViewModel : ObservableObject, IEditProductViewModel, ISaveViewModel
	{
		private readonly IEvent _event;
		private readonly ICheck _check;
		private readonly INavigationService _navigationService;
		private readonly IProduct _product;
		private bool _isSharingEqually;
		public string Title { get; } = Resource.EditProduct;
		private readonly IProductAndPersonPositionService _positionService;
		private readonly IProductDataErrorInfo _dataErrorInfo;
		public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();
		private readonly string _quantityErrorKey;
		private readonly ISettings _settings;

		public EditProductViewModel(IEvent @event, ICheck check, IProductViewModel productViewModel,
			INavigationService navigationService)
		{
			_event = @event;
			_check = check;
			_navigationService = navigationService;
			_product = productViewModel.GetModel();
			_settings = ApplicationContext.Instance.SettingsService.Settings;
			SettingsCommand = new Command(OnSettingsExecuted);
			MuteHintsCommand = new OneTimeCommand(OnMuteHints, 500);
			_positionService = ApplicationContext.Instance.ProductPositionService;
			_dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetProductError(_check, _product);
			_quantityErrorKey = _product.GetErrorKey(nameof(IProduct.Quantity));
			ProductViewModel = productViewModel;
			// InitializeAsync runs only as a continuation of the product view model's setup, so
			// PositionPersons stays null until this task completes.
			InitializationTask = ProductViewModel.InitializationTask.ContinueWith(InitializeAsync);
		}

		/// <summary>
		/// Writes the setting, then raises IsHintsDisabled itself because that property only reads
		/// from settings.
		/// </summary>
		private void OnMuteHints()
		{
			_settings.IsHintsDisabled = true;
			RaisePropertyChangedEvent(nameof(IsHintsDisabled));
		}

		private void InitializeAsync(Task obj)
		{
			AddPositionPersons();
			SetIsSharingEqually();
			_dataErrorInfo.Changed += OnErrorInfoChanged;
			_check.ProductPositionMap.Updated += OnProductPositionMapUpdated;
			_check.ProductPositionMap.PositionAdded += OnPositionAdded;
			OnErrorInfoChanged();
			IsInitializeCompleted = true;
			Dispatcher.Instance.Push(RaiseAllPropertiesChanged);
		}

		private async void OnSettingsExecuted()
		{
			var viewModel = new SettingsViewModel();
			await _navigationService.PushAsync(viewModel);
		}

		private void OnErrorInfoChanged()
		{
			ErrorViewModel.ErrorText = _dataErrorInfo.GetErrorByKey(_quantityErrorKey);
		}

		/// <summary>
		/// Positions for other products are skipped by comparing product Guids; a match appends one
		/// item and recomputes IsSharingEqually.
		/// </summary>
		private void OnPositionAdded(IProductAndPersonPosition productAndPersonPosition)
		{
			if (!IsCurrentProduct(productAndPersonPosition))
			{
				return;
			}

			PositionPersons.Add(new PersonPositionViewModel(_check, productAndPersonPosition));
			SetIsSharingEqually();
			RaisePropertyChangedEvent(nameof(IsSharingEqually));
		}

		/// <summary>
		/// Each position of this product is passed to the position service's AddIfNeed before being
		/// wrapped, and the new collection replaces the old one as a whole.
		/// </summary>
		private void AddPositionPersons()
		{
			var models = new ObservableCollection<IPersonPositionViewModel>();
			var positions = _check.GetPositionsFor(_product);
			foreach (var productAndPersonPosition in positions)
			{
				_positionService.AddIfNeed(productAndPersonPosition);
				var viewModel = new PersonPositionViewModel(_check, productAndPersonPosition);
				models.Add(viewModel);
			}

			PositionPersons = models;
			Dispatcher.Instance.Push(()
				=> RaisePropertyChangedEvent(nameof(PositionPersons)));
		}

		private bool IsCurrentProduct(IProductAndPersonPosition productAndPersonPosition)
		{
			return _product.Guid == productAndPersonPosition.Product.Guid;
		}

		/// <summary>
		/// Old items are disposed first, so they stop listening to their positions and error info
		/// before the list is rebuilt from the check.
		/// </summary>
		private void RecreatePositionPersons()
		{
			PositionPersons.ForEach(model =>
			{
				model.Dispose();
			});
			PositionPersons = new ObservableCollection<IPersonPositionViewModel>();
			AddPositionPersons();
			Dispatcher.Instance.Push(()
				=> RaisePropertyChangedEvent(nameof(PositionPersons)));
		}

		/// <summary>
		/// Any map update rebuilds the list in full, with no check of which product changed.
		/// </summary>
		private void OnProductPositionMapUpdated(IUpdatable item)
		{
			RecreatePositionPersons();
			SetIsSharingEqually();
			RaisePropertyChangedEvent(nameof(IsSharingEqually));
		}

		private void SetIsSharingEqually()
		{
			_isSharingEqually = GetIsSharingEqually();
		}

		public bool IsInitializeCompleted { get; private set; }
		public Task InitializationTask { get; }
		public string DemoDescription { get; }
		public IProductViewModel ProductViewModel { get; }
		public ObservableCollection<IPersonPositionViewModel> PositionPersons { get; set; }

		/// <summary>
		/// Setting it pushes the value to every item, and each item writes it to its own position.
		/// </summary>
		public bool IsSharingEqually
		{
			get => _isSharingEqually;
			set
			{
				if (_isSharingEqually == value) return;
				_isSharingEqually = value;
				foreach (var model in PositionPersons)
				{
					model.IsSharingEqually = value;
				}
			}
		}
		
		public ICommand SettingsCommand { get; }
		public ICommand MuteHintsCommand { get; }

		/// <summary>
		/// True only when every item shares equally; an empty list gives true, since All holds when
		/// there are no elements.
		/// </summary>
		private bool GetIsSharingEqually()
		{
			return PositionPersons.All(position => position.IsSharingEqually);
		}

		public void Dispose()
		{
			// Before initialization finished, nothing is subscribed yet: dispose once it has.
			if (!InitializationTask.IsCompleted)
			{
				InitializationTask.ContinueWith(task => Dispose());
				return;
			}
			_dataErrorInfo.Changed -= OnErrorInfoChanged;
			_check.ProductPositionMap.Updated -= OnProductPositionMapUpdated;
			_check.ProductPositionMap.PositionAdded -= OnPositionAdded;
			PositionPersons.ForEach(model =>
			{
				model.Dispose();
			});
			PositionPersons.Clear();
		}

		public bool IsHintsDisabled => _settings.IsHintsDisabled;
		public bool IsCreating => ProductViewModel.IsCreating;
		/// <summary>
		/// Save and close come straight from the wrapped product view model, so this page saves the
		/// product through it.
		/// </summary>
		public ICommand SaveCommand => ProductViewModel.SaveCommand;
		public ICommand CloseCommand => ProductViewModel.CloseCommand;
		public bool IsForceSave => ProductViewModel.IsForceSave;

		public void SetForceSaveIfNeeded()
		{
			ProductViewModel.SetForceSaveIfNeeded();
		}

		public void OnClosePage()
		{
			ProductViewModel.OnClosePage();
		}
	}
}
