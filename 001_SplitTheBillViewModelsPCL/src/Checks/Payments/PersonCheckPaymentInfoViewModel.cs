/*
 * Wraps one person's payment record for a check and writes edits straight through to the record.
 * Whenever the record reports an update, it re-raises notifications for all properties. Dispose
 * removes the update handler that the constructor subscribes.
 */
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks.Payments
{
	internal class PersonCheckPaymentInfoViewModel : ObservableObject, IPersonCheckPaymentInfoViewModel
	{
		public PersonCheckPaymentInfoViewModel(ICheck check, IPersonCheckPaymentInfo paymentInfo)
		{
			_check = check;
			_paymentInfo = paymentInfo;

			_paymentInfo.Updated += OnUpdated;
		}

		private void OnUpdated(IUpdatable obj)
		{
			RaiseAllPropertiesChanged();
		}

		public string PersonName => _paymentInfo.Person.Name;

		public double Paid
		{
			get => _paymentInfo.Paid;
			set
			{
				if (_paymentInfo.Paid == value)
					return;

				_paymentInfo.Paid = value;
				RaisePropertyChangedEvent(nameof(Paid));
			}
		}

		public bool IsPaid
		{
			get => _paymentInfo.IsPaid;
			set
			{
				if (_paymentInfo.IsPaid == value)
					return;

				_paymentInfo.IsPaid = value;
				RaisePropertyChangedEvent(nameof(IsPaid));

				// Marking as paid fills Paid with the check's discounted total, and the Paid
				// setter raises its own notification. Unmarking leaves Paid unchanged.
				if (_paymentInfo.IsPaid)
					Paid = _check.TotalSumWithDiscount;
			}
		}

		public void Dispose()
		{
			_paymentInfo.Updated -= OnUpdated;
		}

		private readonly ICheck _check;
		private readonly IPersonCheckPaymentInfo _paymentInfo;
	}
}
