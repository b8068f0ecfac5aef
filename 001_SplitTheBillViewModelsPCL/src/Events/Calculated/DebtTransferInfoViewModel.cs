/*
 * Wraps one debt map item as seen from one person's side. An outgoing transfer negates the sum and
 * describes it by the recipient; an incoming one keeps the sum and names the payer. The names are
 * read from the item on each access.
 */
using SplitTheBill.Domain.Interfaces.Calculated;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public class DebtTransferInfoViewModel : ObservableObject, IDebtTransferInfoViewModel
    {
        private readonly IDebtMapItem _debtMapItem;

        public bool IsFromTransfer { get; }

        public DebtTransferInfoViewModel(IDebtMapItem debtMapItem, bool isFromTransfer)
        {
            IsFromTransfer = isFromTransfer;
            _debtMapItem = debtMapItem;

            // The arrow points away from this person for money they pay and toward them for money
            // they receive, so a list of mixed transfers reads by direction.
            if (isFromTransfer)
                Description = "→ " + ToPerson;
            else
                Description = "← " + FromPerson;
        }

        public string FromPerson => _debtMapItem.FromPerson.Name;

        public string ToPerson => _debtMapItem.ToPerson.Name;

        public double Sum
        {
            get
            {
                // Outgoing transfers are shown as negative; for example, an item of 12.5 reads
                // -12.5 when the flag is set.
                if (IsFromTransfer)
                    return -_debtMapItem.Sum;
                return _debtMapItem.Sum;
            }
        }

        public bool IsPositiveSum => Sum > 0;

        public string Description { get; }
    }
}
