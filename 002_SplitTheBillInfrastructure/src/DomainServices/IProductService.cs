/*
 * Product operations: add if needed, add to a check within an event, remove from a check.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface IProductService
    {
        void AddIfNeed(IProduct product);
        void AddProduct(IEvent @event, ICheck check, IProduct product);
        void Remove(ICheck check, IProduct product);
    }
}
