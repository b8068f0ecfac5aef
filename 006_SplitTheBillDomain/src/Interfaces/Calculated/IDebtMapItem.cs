/*
 * One transfer: FromPerson pays Sum to ToPerson.
 */
namespace SplitTheBill.Domain.Interfaces.Calculated
{
    public interface IDebtMapItem
    {
        IPerson FromPerson { get; }
        IPerson ToPerson { get; }
        double Sum { get; }
    }
}
