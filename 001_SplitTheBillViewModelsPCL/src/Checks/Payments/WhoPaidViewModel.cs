/*
 * Holds one payment view model for each payment of a check. Dispose disposes each one so it drops
 * its record subscription, then empties the collection.
 */
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.Domain.Interfaces;
using System.Collections.ObjectModel;
using System.Linq;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks.Payments
{
	public class WhoPaidViewModel : IWhoPaidViewModel
	{
		public WhoPaidViewModel(ICheck check)
		{
			var payments = check.Payments.Select(info => new PersonCheckPaymentInfoViewModel(check, info));
			Payments = new ObservableCollection<IPersonCheckPaymentInfoViewModel>(payments);
		}

		public ObservableCollection<IPersonCheckPaymentInfoViewModel> Payments { get; }

		public void Dispose()
		{
			Payments.ForEach(p => p.Dispose());
			Payments.Clear();
		}
	}
}
