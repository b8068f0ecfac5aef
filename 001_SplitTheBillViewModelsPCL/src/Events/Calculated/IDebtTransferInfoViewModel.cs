/*
 * One debt transfer between two named people: its sum, flags for its direction and sign, and a
 * text description.
 */
namespace SplitTheBill.ViewModels.PCL.Events.Calculated
{
    public interface IDebtTransferInfoViewModel
    {
        string FromPerson { get; }
        string ToPerson { get; }

        double Sum { get; }
        bool IsFromTransfer { get; }
        bool IsPositiveSum { get; }

        string Description { get; }
    }
}
