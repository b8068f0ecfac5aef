/*
 * Checks one position of a product assigned to a person. Unless the product is shared equally
 * among all persons, the position's quantity may not exceed the product's total quantity.
 * Construction and every update of the product or the position queue a re-check on a chained task,
 * so re-checks run in order. Each writes its message under a quantity key for this position, and
 * the base class copies it into the product's and the person's error info.
 */
using System.Threading.Tasks;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.LocalizedStrings;

namespace SplitTheBill.Infrastructure.Validation
{
    public class ProductAndPersonPositionDataErrorInfo: DataErrorInfoWithParent, IProductAndPersonPositionDataErrorInfo
    {
        private readonly ICheck _check;
        private readonly IProductAndPersonPosition _productAndPersonPosition;
        private readonly IProduct _product;
        /// <summary>
        /// Starts out completed so the first check runs at once. Dispose chains onto this same
        /// task.
        /// </summary>
        private Task _invalidateTask = Task.FromResult(true);
        private readonly string _quantityErrorKey;

        public ProductAndPersonPositionDataErrorInfo(ICheck check, IProductAndPersonPosition productAndPersonPosition, IProductDataErrorInfo parentDataErrorInfosInfo, IPersonDataErrorInfo personDataErrorInfo)
            : base(parentDataErrorInfosInfo, personDataErrorInfo)
        {
            _check = check;
            _productAndPersonPosition = productAndPersonPosition;
            // Handlers stay on the product captured here, while the check reads the position's
            // current Product each time.
            _product = _productAndPersonPosition.Product;
            _quantityErrorKey = ValidationErrorKeyExtensions.GetErrorKey(_productAndPersonPosition, nameof(IProductAndPersonPosition.Quantity));
            _product.Updated += OnProductUpdated;
            _productAndPersonPosition.Updated += OnProductAndPersonPositionUpdated;
            InvalidateAsync();
        }

        private void OnProductUpdated(IUpdatable obj)
        {
            Invalidate();
        }

        private void OnProductAndPersonPositionUpdated(IUpdatable obj)
        {
            Invalidate();
        }

        public override void Invalidate()
        {
            InvalidateAsync();
        }

        private void InvalidateAsync()
        {
            _invalidateTask = _invalidateTask.ContinueWith(task =>
                                                           {
                                                               string message = string.Empty;
                                                               // For example, product quantity 2 with position
                                                               // quantity 3 gives the message; quantities 2 and 2,
                                                               // or equal sharing, give none.
                                                               if (!_productAndPersonPosition.IsAllPersonsEqually && _productAndPersonPosition.Product.Quantity < _productAndPersonPosition.Quantity)
                                                               {
                                                                   message = Resource.This_quantity_cannot_exceed_the_total_quantity_of_the_product;
                                                               }
                                                               // An empty message clears any earlier one here and
                                                               // in both parents.
                                                               SetErrorMessage(_quantityErrorKey, message);
                                                           });
        }

        /// <summary>
        /// A position that has left the map takes the message it copied to the product and the
        /// person with it, after any check still queued; one still in the map keeps it for the
        /// error info that replaces this one.
        /// </summary>
        public override void Dispose()
        {
            _product.Updated -= OnProductUpdated;
            _productAndPersonPosition.Updated -= OnProductAndPersonPositionUpdated;
            // Unsubscribing first stops new re-checks. Putting the clear on the same chain means a
            // re-check already waiting cannot write the message back after it has been cleared.
            _invalidateTask = _invalidateTask.ContinueWith(task =>
                                                           {
                                                               if (!_check.ProductPositionMap.Positions.Contains(_productAndPersonPosition))
                                                               {
                                                                   SetErrorMessage(_quantityErrorKey, string.Empty);
                                                               }
                                                           });
        }
    }
}
