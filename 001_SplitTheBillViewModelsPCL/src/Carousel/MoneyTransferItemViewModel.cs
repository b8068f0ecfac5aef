/*
 * Turns one debt-map transfer into a display row. The row holds the transferred sum and a "from →
 * to" caption built from the two persons' names.
 */
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.ViewModels.PCL.Carousel
{
	public class MoneyTransferItemViewModel : IMoneyTransferItemViewModel
	{
		public MoneyTransferItemViewModel(IDebtMapItem transfer)
		{
			Amount = transfer.Sum;
			Description = $"{transfer.FromPerson.Name} → {transfer.ToPerson.Name}";
		}

		public double Amount { get; }

		public bool IsPositiveSum => Amount > 0;

		public string Description { get; }
	}
}
