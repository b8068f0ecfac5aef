/*
 * Product validation errors that also supply error info for each product-person position.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Validation
{
    public interface IProductDataErrorInfo : IDataErrorInfo
    {
        IProductAndPersonPositionDataErrorInfo GetPositionError(IProductAndPersonPosition position);
    }
}
