/*
 * Builds error keys from the Guid, the interface name and the property joined by underscores, e.g.
 * a product's Quantity gives "{guid}_IProduct_Quantity", which keeps keys for different objects
 * and kinds apart.
 */
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.Infrastructure.Validation
{
    public static class ValidationErrorKeyExtensions
    {
        public static string GetErrorKey(this ICheck check, string property)
        {
            return $"{check.Guid}_{nameof(ICheck)}_{property}";
        }
        public static string GetErrorKey(this IProduct product, string property)
        {
            return $"{product.Guid}_{nameof(IProduct)}_{property}";
        }

        public static string GetErrorKey(this IProductAndPersonPosition position, string property)
        {
            return $"{position.Guid}_{nameof(IProductAndPersonPosition)}_{property}";
        }
    }
}
