/*
 * Position operations linking a product and a person within a check: add if needed, create from a
 * product and person, remove several.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.DomainServices
{
    public interface IProductAndPersonPositionService
    {
        void AddIfNeed(IProductAndPersonPosition position);
        void AddProductAndPersonPosition(ICheck check, IProduct product, IPerson person);
        /// <summary>
        /// Takes an array, so several positions are removed from one check in a single call.
        /// </summary>
        void RemoveProductAndPersonPositions(ICheck check, IProductAndPersonPosition[] positions);
    }
}
