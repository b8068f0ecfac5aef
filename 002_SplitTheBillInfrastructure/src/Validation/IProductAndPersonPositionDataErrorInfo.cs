/*
 * Declares nothing beyond IDataErrorInfo; it serves only as a distinct type.
 */
namespace SplitTheBill.Infrastructure.Validation
{
    public interface IProductAndPersonPositionDataErrorInfo : IDataErrorInfo
    {
    }
}
