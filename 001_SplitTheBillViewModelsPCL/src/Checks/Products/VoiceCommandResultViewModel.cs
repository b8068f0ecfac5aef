/*
 * Shows a voice recording's text and its recognised command, and turns that command into a product
 * on the check. Approve adds a product view model to the products list and closes the popup. Edit
 * closes the popup and hands the product to the products view model for editing. A new recording
 * made through the embedded voice view model replaces both texts and the command builder used for
 * the product.
 */
using SplitTheBill.Domain;
using System;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.DomainServices;
using SplitTheBill.Infrastructure.Speech;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Extensions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class VoiceCommandResultViewModel : ObservableObject, IVoiceCommandResultViewModel, IDisposable
	{
		public VoiceCommandResultViewModel(INavigationService navigationService, IProductsViewModel productsViewModel, ISpeechCommandBuilder speechCommandBuilder, IEvent @event, ICheck check, string recordedText)
		{
			_navigationService = navigationService;
			_productsViewModel = productsViewModel;
			_speechCommandBuilder = speechCommandBuilder;
			_event = @event;
			_check = check;
			_productService = ApplicationContext.Instance.ProductService;

			RecordedText = recordedText;
			RecognisedCommandText = _speechCommandBuilder.ConvertedText;

			// The commands refuse to run while IsBusy is set, and it stays set once the product is
			// created, so a product is not created twice from one result.
			ApproveCommand = new OneTimeCommand(OnApprove, () => !IsBusy, 500);
			EditCommand = new OneTimeCommand(OnEdit, () => !IsBusy, 500);

			HelpCommand = new OneTimeCommand(OnHelpCommand, 500);

			VoiceViewModel = new AddProductViaVoiceViewModel(_event);
			VoiceViewModel.RecordVoiceCompleted += OnRecordVoiceCompleted;
		}

		private async void OnHelpCommand()
		{
			await _navigationService.PushModalAsync(new VoiceCommandHelpViewModel(_navigationService));
		}

		private void OnRecordVoiceCompleted()
		{
			RecordedText = VoiceViewModel.RecordedText;
			RecognisedCommandText = VoiceViewModel.SpeechCommandBuilder.ConvertedText;
			// Replacing the builder means a later Approve or Edit uses the newest recording's
			// name, quantity, price and sharing.
			_speechCommandBuilder = VoiceViewModel.SpeechCommandBuilder;
		}

		public IAddProductViaVoiceViewModel VoiceViewModel { get; }

		private async void OnEdit()
		{
			if (IsBusy)
				return;

			var product = CreateAndFillProduct();
			await ClosePopup();

			// The popup closes first; the products view model then appends the product and makes
			// it the current edit view model.
			await _productsViewModel.EditCreatedProduct(product);
		}

		private IProduct CreateAndFillProduct()
		{
			// Set before the product exists and never cleared in this class, which disables both
			// commands for the rest of this view model's life.
			IsBusy = true;

			var product = new Product
				{
					Name = _speechCommandBuilder.ProductName,
					Quantity = _speechCommandBuilder.Quantity,
					Price = _speechCommandBuilder.ProductPrice,
				};
			// The product is added to the check before sharing is set, because its positions are
			// looked up from the check afterwards.
			_productService.AddProduct(_event, _check, product);
			SetShareTypeForProduct(product);

			return product;
		}

		private void SetShareTypeForProduct(IProduct product)
		{
			// With no persons named, the builder's share type is ignored and everyone shares the
			// product. E.g. Except with persons A and B first enables equal sharing on all of the
			// product's positions, then disables it on A's and B's. OnlyFor does the reverse.
			switch (_speechCommandBuilder.SharePersons.Count == 0 ? ShareType.ForAll : _speechCommandBuilder.ShareType)
			{
				case ShareType.ForAll:
					SetShareForAll(product, true);
					break;
				case ShareType.Except:
					SetShareForAll(product, true);
					SetShareForPersons(product, false);
					break;
				case ShareType.OnlyFor:
					SetShareForAll(product, false);
					SetShareForPersons(product, true);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void SetShareForAll(IProduct product, bool isAllPersonsEqually)
		{
			foreach (var position in _check.GetPositionsFor(product))
				position.IsAllPersonsEqually = isAllPersonsEqually;
		}

		private void SetShareForPersons(IProduct product, bool isSharingEqually)
		{
			foreach (var person in _speechCommandBuilder.SharePersons)
			{
				// Each named person gets a separate pass over the product's positions, and only
				// that person's positions are changed.
				var personPositions = _check.GetPositionsFor(product).Where(position => position.Person == person);
				foreach (var personPosition in personPositions)
					personPosition.IsAllPersonsEqually = isSharingEqually;
			}
		}

		private async void OnApprove()
		{
			if (IsBusy)
				return;

			var product = CreateAndFillProduct();
			// isCreating is false because CreateAndFillProduct has already added the product to
			// the check.
			_productsViewModel.Products.Add(new ProductViewModel(isCreating: false, check: _check, product: product));
			await ClosePopup();
		}

		private async Task ClosePopup()
		{
			await _navigationService.PopModalAsync();
		}

		public string RecordedText
		{
			get => _recordedText;
			set => SetProperty(ref _recordedText, value);
		}

		public string RecognisedCommandText
		{
			get => _recognisedCommandText;
			set => SetProperty(ref _recognisedCommandText, value);
		}

		public bool IsBusy
		{
			get => _isBusy;
			private set => SetProperty(ref _isBusy, value);
		}

		public ICommand HelpCommand { get; }

		public ICommand EditCommand { get; }

		public ICommand ApproveCommand { get; }

		public void Dispose()
		{
			VoiceViewModel.RecordVoiceCompleted -= OnRecordVoiceCompleted;
			VoiceViewModel.Dispose();
		}

		private readonly INavigationService _navigationService;
		private readonly IProductsViewModel _productsViewModel;
		private ISpeechCommandBuilder _speechCommandBuilder;
		private readonly IEvent _event;
		private readonly ICheck _check;
		private readonly IProductService _productService;
		private bool _isBusy;
		private string _recordedText;
		private string _recognisedCommandText;
	}
}
