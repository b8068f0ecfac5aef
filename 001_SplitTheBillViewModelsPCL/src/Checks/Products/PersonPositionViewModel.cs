/*
 * Wraps one product-and-person position for display, exposing the person's quantity and
 * equal-sharing flag along with a validation message for the quantity. It subscribes to the
 * position and its error info in the constructor, so each instance stays attached until Dispose is
 * called.
 */
using System;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Validation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class PersonPositionViewModel : ObservableObject, IPersonPositionViewModel
	{
		private readonly IProductAndPersonPosition _productAndPersonPosition;
		private readonly IProductAndPersonPositionDataErrorInfo _dataErrorInfo;
		private readonly string _qunatityErrorKey;

		public PersonPositionViewModel(ICheck check, IProductAndPersonPosition productAndPersonPosition)
		{
			_productAndPersonPosition = productAndPersonPosition;
			_dataErrorInfo = ApplicationContext.Instance.DataErrorInfoProvider.GetProductAndPositionError(check, productAndPersonPosition);
			_qunatityErrorKey = _productAndPersonPosition.GetErrorKey(nameof(IProductAndPersonPosition.Quantity));
			ErrorViewModel = new ErrorViewModel();
			_dataErrorInfo.Changed += OnErrorInfoChanged;
			_productAndPersonPosition.Updated += OnProductAndPersonUpdated;
			// Fills the initial error text; later texts come from Changed.
			OnErrorInfoChanged();
		}
			
		private void OnErrorInfoChanged()
		{
			ErrorViewModel.ErrorText = _dataErrorInfo.GetErrorByKey(_qunatityErrorKey);
		}

		/// <summary>
		/// Any update to the position re-announces every property, since all of them read straight
		/// from it.
		/// </summary>
		private void OnProductAndPersonUpdated(IUpdatable item)
		{
			RaiseAllPropertiesChanged();
		}

		public Guid Guid => _productAndPersonPosition.Guid;
		public Guid MapGuid => _productAndPersonPosition.MapGuid;
		public string PersonName => _productAndPersonPosition.Person.Name;
		public string ProductName => _productAndPersonPosition.Product.Name;

		public double Quantity
		{
			get => _productAndPersonPosition.Quantity;
			set
			{
				if (_productAndPersonPosition.Quantity == value) return;
				_productAndPersonPosition.Quantity = value;
				RaisePropertyChangedEvent(nameof(Quantity));
			}
		}

		/// <summary>
		/// Maps to the position's IsAllPersonsEqually flag, so writing it changes the model
		/// directly.
		/// </summary>
		public bool IsSharingEqually
		{
			get => _productAndPersonPosition.IsAllPersonsEqually;
			set
			{
				if (_productAndPersonPosition.IsAllPersonsEqually == value) return;
				_productAndPersonPosition.IsAllPersonsEqually = value;
				RaisePropertyChangedEvent(nameof(IsSharingEqually));
			}
		}

		public IErrorViewModel ErrorViewModel { get; }

		/// <summary>
		/// Must run to detach from both sources; EditProductViewModel calls it when it rebuilds or
		/// disposes its list.
		/// </summary>
		public void Dispose()
		{
			_dataErrorInfo.Changed -= OnErrorInfoChanged;
			_productAndPersonPosition.Updated -= OnProductAndPersonUpdated;
		}
	}
}
