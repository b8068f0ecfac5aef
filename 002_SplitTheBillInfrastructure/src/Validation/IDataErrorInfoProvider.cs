/*
 * Supplies validation error objects for a check, a product in a check, a product-person position
 * in a check, or a person. ClearAsync returns a Task for clearing asynchronously.
 */
using System.Threading.Tasks;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Validation
{
    public interface IDataErrorInfoProvider
    {
        IProductDataErrorInfo GetProductError(ICheck check, IProduct product);
        IProductAndPersonPositionDataErrorInfo GetProductAndPositionError(ICheck check, IProductAndPersonPosition position);
        ICheckDataErrorInfo GetCheckError(ICheck check);

        IPersonDataErrorInfo GetPersonError(IPerson person);

        Task ClearAsync();
    }
}
