/*
 * Builds a carousel page's transfer list from a debt map and exposes the map's totals. The
 * constructor flattens every person's outgoing transfers into item view models once, so Transfers
 * is a fixed snapshot. The totals, by contrast, are read from the map on every get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Carousel
{
	public class MoneyTransfersViewModel : ObservableObject, IMoneyTransfersViewModel
	{
		public MoneyTransfersViewModel(IEvent @event, IDebtMap debtMap)
		{
			_event = @event;
			_debtMap = debtMap;
			Transfers = GetMoneyTransfers(_debtMap).ToList();
		}

		private static IEnumerable<IMoneyTransferItemViewModel> GetMoneyTransfers(IDebtMap debtMap)
		{
			var fromTransfersMap = debtMap.PersonAndFromTransfers;

			foreach (var fromTransfers in fromTransfersMap)
				foreach (var transfer in fromTransfers.Value)
					yield return new MoneyTransferItemViewModel(transfer);
		}

		public IReadOnlyCollection<IMoneyTransferItemViewModel> Transfers { get; }

		public double TotalChecksSum => _debtMap.TotalChecksSumWithDiscount;

		public double TotalExpensesForPersons => _debtMap.TotalExpensesSumForAllPersons;

		public double TotalTransfers => _debtMap.TotalTransferSum;

		/// <summary>
		/// Only a difference above 0.0001 counts, so floating-point rounding between the two sums
		/// does not show up as a mismatch; e.g. totals of 100.00001 and 100 give false.
		/// </summary>
		public bool HasDeltaBetweenExpensesAndChecksSum => DeltaBetweenExpensesAndChecksSum > 0.0001;

		public double DeltaBetweenExpensesAndChecksSum => Math.Abs(TotalExpensesForPersons - TotalChecksSum);

		private readonly IEvent _event;
		private readonly IDebtMap _debtMap;
	}
}
