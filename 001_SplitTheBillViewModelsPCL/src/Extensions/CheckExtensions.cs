/*
 * Yields, lazily and in map order, the check's positions whose product has the given product's
 * Guid, so separate instances of the same product still match.
 */
using System.Collections.Generic;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.ViewModels.PCL.Extensions
{
    public static class CheckExtensions
    {
        public static IEnumerable<IProductAndPersonPosition> GetPositionsFor(this ICheck check, IProduct product)
        {
            foreach (var productAndPersonPosition in check.ProductPositionMap.Positions)
            {
                if (product.Guid == productAndPersonPosition.Product.Guid)
                {
                    yield return productAndPersonPosition;
                }
            }
        }
    }
}
