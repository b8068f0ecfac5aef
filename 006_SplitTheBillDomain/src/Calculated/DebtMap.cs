/*
 * Collects money transfers between persons and indexes them two ways, by payer and by receiver,
 * while keeping a running total of transferred money. Items enter only through Add, which updates
 * the flat list, both dictionaries and TotalTransferSum together. The two totals passed to the
 * constructor are stored unchanged.
 */
using System.Collections.Generic;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Domain.Interfaces.Calculated;

namespace SplitTheBill.Domain.Calculated
{
    public class DebtMap : IDebtMap
    {
        public IList<IDebtMapItem> DebtMapItems { get; }

        /// <summary>
        /// Lists keyed by the paying person; the same item objects also appear in DebtMapItems and
        /// in the receiver index.
        /// </summary>
        public IDictionary<IPerson, IList<IDebtMapItem>> PersonAndFromTransfers { get; }

        public IDictionary<IPerson, IList<IDebtMapItem>> PersonAndToTransfers { get; }

        public double TotalTransferSum { get; private set; }

        public double TotalChecksSumWithDiscount { get; }

        public double TotalExpensesSumForAllPersons { get; }

        public DebtMap(double totalChecksSumWithDiscount, double totalExpensesSumForAllPersons)
        {
            DebtMapItems = new List<IDebtMapItem>();
            PersonAndFromTransfers = new Dictionary<IPerson, IList<IDebtMapItem>>();
            PersonAndToTransfers = new Dictionary<IPerson, IList<IDebtMapItem>>();
            TotalChecksSumWithDiscount = totalChecksSumWithDiscount;
            TotalExpensesSumForAllPersons = totalExpensesSumForAllPersons;
        }

        /// <summary>
        /// Adding a transfer of 30 from A to B and then 20 from A to C leaves two items under A in
        /// the payer index and one each under B and C in the receiver index. TotalTransferSum ends
        /// at 50.
        /// </summary>
        public void Add(IDebtMapItem mapItem)
        {

            DebtMapItems.Add(mapItem);
            if (!PersonAndFromTransfers.TryGetValue(mapItem.FromPerson, out IList<IDebtMapItem> existingFromTransferItems))
            {
                PersonAndFromTransfers[mapItem.FromPerson] = new List<IDebtMapItem> { mapItem };
            }
            else
            {
                existingFromTransferItems.Add(mapItem);
            }

            if (!PersonAndToTransfers.TryGetValue(mapItem.ToPerson, out IList<IDebtMapItem> existingToTransferItems))
            {
                PersonAndToTransfers[mapItem.ToPerson] = new List<IDebtMapItem> { mapItem };
            }
            else
            {
                existingToTransferItems.Add(mapItem);
            }

            TotalTransferSum += mapItem.Sum;
        }
    }
}
