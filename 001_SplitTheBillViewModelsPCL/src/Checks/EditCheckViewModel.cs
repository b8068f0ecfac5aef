/*
 * Backs the page that edits one check: it exposes the check's name, discount and totals, the
 * who-paid text, and child view models for products, voice input and payments. Setup finishes in
 * Initialize, which runs only after the products view model has initialized. Initialize subscribes
 * to settings, validation, check and payment events, and Dispose detaches the same handlers and
 * disposes the children. Changes to the check come back as property change notifications. Closing
 * the page can be held on a who-paid prompt until FinishWhoPaidDialog or Dispose completes it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Payments;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;
using IDataErrorInfo = SplitTheBill.Infrastructure.Validation.IDataErrorInfo;

namespace SplitTheBill.ViewModels.PCL.Checks
{
	public class EditCheckViewModel : SaveViewModel, IEditCheckViewModel
	{
		private readonly ICheck _check;
		private readonly IEvent _event;
		private ICheckDataErrorInfo _dataErrorInfo;
		private readonly INavigationService _navigationService;
		private readonly string _defaultWhoPaidText = Resource.Select;
		private string _whoPaidText;
		private readonly string _checkSumErrorKey;
		private readonly string _checkDiscountErrorKey;
		private bool _isWhoPaidButtonVisible;
		/// <summary>
		/// One-shot signal for the who-paid prompt started in BeforeClosePage: FinishWhoPaidDialog
		/// sets it to true and Dispose cancels it. Once completed it stays completed, so later
		/// close attempts are not held.
		/// </summary>
		private readonly TaskCompletionSource<bool> _whoPaidTaskCompletionSource;
		public IErrorViewModel DiscountErrorViewModel { get; } = new ErrorViewModel();
		public IErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();
		public IErrorViewModel MainErrorViewModel { get; } = new ErrorViewModel();
		private readonly ISettings _settings;

		public EditCheckViewModel(bool isCreating, ICheck check, IEvent @event, INavigationService navigationService) : base(isCreating)
		{
			_check = check;
			_event = @event;
			_checkSumErrorKey = check.GetErrorKey(nameof(ICheck.TotalSumWithDiscount));
			_checkDiscountErrorKey = check.GetErrorKey(nameof(ICheck.Discount));
			_navigationService = navigationService;
			_settings = ApplicationContext.Instance.SettingsService.Settings;
			OpenWhoPaidCommand = new OneTimeCommand(OnOpenWhoPaid, 500);
			HelpCommand = new OneTimeCommand(OnHelpCommand, 500);
			ProductsViewModel = new ProductsViewModel(_event, _check, _navigationService);
			VoiceViewModel = new AddProductViaVoiceViewModel(_event);
			WhoPaidViewModel = new WhoPaidViewModel(_check);
			_whoPaidTaskCompletionSource = new TaskCompletionSource<bool>();
			// Initialize runs as a continuation of the products view model's setup, so its
			// subscriptions exist only once this task finishes; Dispose uses the same task to know
			// whether there is anything to detach.
			InitializationTask = ((IHaveAsyncInitialization) ProductsViewModel).InitializationTask
				.ContinueWith(task => Initialize());
		}

		/// <summary>
		/// The check counts as changed when its name differs from the default bill name, it has any
		/// product, or any payment is marked paid; an untouched new check reports no changes.
		/// </summary>
		protected override Task<bool> HasChanges()
		{
			var name = Resource.BillName;
			return Task.FromResult(_check.Name != name
			                       || _check.Products.Count > 0
			                       || _check.Payments.Any(info => info.IsPaid));
		}

		private void Initialize()
		{
			_settings.Updated += OnSettingsUpdated;
			_dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetCheckError(_check);
			_dataErrorInfo.Changed += OnErrorInfoChanged;
			// Called once directly so the error texts are filled before any Changed event arrives.
			OnErrorInfoChanged();
			_check.Updated += OnCheckUpdated;

			// Only payments present at this point get the handler; Dispose detaches from whatever
			// payments the check holds at that time.
			foreach (var paymentInfo in _check.Payments)
			{
				paymentInfo.Updated += OnPaymentUpdated;
			}
			VoiceViewModel.RecordVoiceCompleted += OnRecordVoiceCompleted;
			FindWhoPaidText();
			IsWhoPaidButtonVisible = HasPaymentsOrProducts();
			IsInitializeCompleted = true;
			Dispatcher.Instance.Push(RaiseAllPropertiesChanged);
		}

		private void OnSettingsUpdated(IUpdatable obj)
		{
			RaisePropertyChangedEvent(nameof(IsExtendedApplicationMode));
		}

		/// <summary>
		/// Opens a modal that turns the recording into a result, handing it the builder and text
		/// that the voice view model set before raising the event.
		/// </summary>
		private async void OnRecordVoiceCompleted()
		{
			var viewModel = new VoiceCommandResultViewModel(_navigationService, ProductsViewModel,
				VoiceViewModel.SpeechCommandBuilder, _event, _check, VoiceViewModel.RecordedText);
			await _navigationService.PushModalAsync(viewModel);
		}

		/// <summary>
		/// Refreshes all three error texts from the current error info: the discount and total
		/// messages by their keys, and the main one from FirstErrorOrEmpty.
		/// </summary>
		private void OnErrorInfoChanged()
		{
			DiscountErrorViewModel.ErrorText = _dataErrorInfo.GetErrorByKey(_checkDiscountErrorKey);
			ErrorViewModel.ErrorText = _dataErrorInfo.GetErrorByKey(_checkSumErrorKey);
			MainErrorViewModel.ErrorText = _dataErrorInfo.FirstErrorOrEmpty;
			Dispatcher.Instance.Push(()
				=>
			{
				RaisePropertyChangedEvent(nameof(ErrorViewModel));
				RaisePropertyChangedEvent(nameof(MainErrorViewModel));
			});
		}

		private void OnPaymentUpdated(IUpdatable updatable)
		{
			FindWhoPaidText();
		}

		private Task<string> FindWhoPaidTextAsync()
		{
			// Runs as a task that joins the names of paid persons with comma and space; for
			// example, paid persons Ann and Bob give "Ann, Bob". With nobody paid it falls back to
			// the Select resource text.
			return Task<string>.Factory.StartNew(() =>
			{
				var whoPaidNames = _check.Payments.Where(info => info.IsPaid).Select(info => info.Person.Name).ToArray();
				return whoPaidNames.Length > 0 ? string.Join(", ", whoPaidNames) : _defaultWhoPaidText;
			});
		}

		private void FindWhoPaidText()
		{
			// The continuation hands the result to the dispatcher, which then sets WhoPaidText.
			FindWhoPaidTextAsync().ContinueWith(task
				=> Dispatcher.Instance.Push(()
					=> WhoPaidText = task.Result));
		}

		private async void OnOpenWhoPaid()
		{
			var whoPaidViewModel = new WhoPaidViewModel(_check);
			await _navigationService.PushAsync(whoPaidViewModel);
		}

		/// <summary>
		/// Any check update re-announces the derived values and recomputes whether the who-paid
		/// button shows.
		/// </summary>
		private void OnCheckUpdated(IUpdatable item)
		{
			RaisePropertyChangedEvent(nameof(Name));
			RaisePropertyChangedEvent(nameof(TotalSum));
			RaisePropertyChangedEvent(nameof(HasDiscount));
			RaisePropertyChangedEvent(nameof(Discount));
			RaisePropertyChangedEvent(nameof(TotalSumWithDiscount));
			IsWhoPaidButtonVisible = HasPaymentsOrProducts();
		}

		public Guid Guid => _check.Guid;

		public string Name
		{
			get => _check.Name;
			set
			{
				if (_check.Name == value)
				{
					return;
				}

				_check.Name = value;
				RaisePropertyChangedEvent(nameof(Name));
			}
		}

		public WhoPaidViewModel WhoPaidViewModel { get; }

		public double TotalSum => _check.TotalSum;

		public bool HasDiscount
		{
			get => _check.HasDiscount;
			set
			{
				if (_check.HasDiscount == value)
				{
					return;
				}

				_check.HasDiscount = value;
				RaisePropertyChangedEvent(nameof(HasDiscount));
			}
		}

		public double Discount
		{
			get => _check.Discount;
			set
			{
				// The clamp runs after the equality test against the raw value: setting 150 stores
				// 100, setting -5 stores 0, and each of these raises the change event.
				if (_check.Discount == value) return;
				_check.Discount = Math.Max(0, Math.Min(100, value));
				RaisePropertyChangedEvent(nameof(Discount));
			}
		}

		public double TotalSumWithDiscount => _check.TotalSumWithDiscount;

		public string WhoPaidText
		{
			get => _whoPaidText;
			set
			{
				if (_whoPaidText == value) return;
				_whoPaidText = value;
				RaisePropertyChangedEvent(nameof(WhoPaidText));
			}
		}

		public bool IsExtendedApplicationMode => _settings.IsExtendedApplicationMode;
		public IProductsViewModel ProductsViewModel { get; set; }
		public IAddProductViaVoiceViewModel VoiceViewModel { get; }
		public ICommand OpenWhoPaidCommand { get; set; }
		public ICommand HelpCommand { get; set; }

		private async void OnHelpCommand()
		{
			var viewModel = new VoiceCommandHelpViewModel(_navigationService);
			await _navigationService.PushModalAsync(viewModel);
		}

		public IEditCheckViewModel Edit()
		{
			return new EditCheckViewModel(false, _check, _event, _navigationService);
		}

		public ICheck GetModel()
		{
			return _check;
		}

		public event Action AskWhoPaid;

		public bool IsWhoPaidButtonVisible
		{
			get => _isWhoPaidButtonVisible;
			set => SetProperty(ref _isWhoPaidButtonVisible, value, nameof(IsWhoPaidButtonVisible));
		}

		/// <summary>
		/// Lets the page close at once when some payment is paid or the discounted total is within
		/// 0.0000001 of zero. Otherwise it raises AskWhoPaid and returns the pending signal, so
		/// closing waits until FinishWhoPaidDialog completes it or Dispose cancels it.
		/// </summary>
		protected override Task BeforeClosePage()
		{
			if (HasPayments() || Math.Abs(_check.TotalSumWithDiscount) < 0.0000001)
			{
				return Task.CompletedTask;
			}

			AskWhoPaid?.Invoke();
			return _whoPaidTaskCompletionSource.Task;
		}

		/// <summary>
		/// Completes the pending who-paid wait with true; after the signal has completed, further
		/// calls do nothing.
		/// </summary>
		public void FinishWhoPaidDialog()
		{
			if (!_whoPaidTaskCompletionSource.Task.IsCompleted)
			{
				_whoPaidTaskCompletionSource.TrySetResult(true);
			}
		}

		/// <summary>
		/// True when any payment is paid or the undiscounted total is above zero; this drives
		/// IsWhoPaidButtonVisible.
		/// </summary>
		private bool HasPaymentsOrProducts()
		{
			return HasPayments() || _check.TotalSum > 0;
		}

		private bool HasPayments()
		{
			return _check.Payments.Any(info => info.IsPaid);
		}

		/// <summary>
		/// Unsubscribes exactly what Initialize subscribed; called before initialization finished,
		/// it waits for it, so nothing stays subscribed.
		/// </summary>
		public void Dispose()
		{
			if (!InitializationTask.IsCompleted)
			{
				InitializationTask.ContinueWith(task => Dispose());
				return;
			}
			_settings.Updated -= OnSettingsUpdated;
			VoiceViewModel.RecordVoiceCompleted -= OnRecordVoiceCompleted;
			_dataErrorInfo.Changed -= OnErrorInfoChanged;
			_check.Updated -= OnCheckUpdated;

			foreach (var paymentInfo in _check.Payments)
			{
				paymentInfo.Updated -= OnPaymentUpdated;
			}
			WhoPaidViewModel.Dispose();
			ProductsViewModel.Dispose();
			VoiceViewModel.Dispose();
			if (!_whoPaidTaskCompletionSource.Task.IsCompleted)
			{
				_whoPaidTaskCompletionSource.TrySetCanceled();
			}
		}

		public bool IsInitializeCompleted { get; private set; }
		public Task InitializationTask { get; }
	}
}
