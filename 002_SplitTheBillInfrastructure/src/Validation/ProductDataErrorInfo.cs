/*
 * Tracks the validation state of one product's quantity on a check and of each of that product's
 * person positions. The quantity is in error when it is zero or less, or when it is below the sum
 * of the position quantities not shared equally among all persons; the message is stored under the
 * product's Quantity error key. Events from the product, from its positions and from the check's
 * position map trigger a new check. Each check is chained onto the previous one, so checks run in
 * the order they were requested. Dispose unhooks these events and disposes the position error
 * infos.
 */
using SplitTheBill.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SplitTheBill.Infrastructure.Validation
{
    public sealed class ProductDataErrorInfo : DataErrorInfoWithParent, IProductDataErrorInfo
    {
        /// <summary>
        /// Tail of the chain of queued checks; it starts completed so the first continuation can
        /// run at once.
        /// </summary>
        private Task _invalidateTask = Task.FromResult(true);

        private readonly ICheck _check;
        private readonly IProduct _product;
        private readonly IDataErrorInfoProvider _errorInfoProvider;
        /// <summary>
        /// Computed once from the product's Guid, so every check writes under the same key.
        /// </summary>
        private readonly string _productQuantityErrorKey;

        /// <summary>
        /// Keyed by position object, and holds only positions whose product Guid equals this
        /// product's.
        /// </summary>
        public Dictionary<IProductAndPersonPosition, IProductAndPersonPositionDataErrorInfo> PositionErrors { get; } = new Dictionary<IProductAndPersonPosition, IProductAndPersonPositionDataErrorInfo>();


        public ProductDataErrorInfo(ICheck check, IProduct product, IDataErrorInfo checkErrorInfosInfo, IDataErrorInfoProvider errorInfoProvider) : base(new IDataErrorInfo[] { checkErrorInfosInfo })
        {
            _check = check;
            _product = product;
            _errorInfoProvider = errorInfoProvider;
            _productQuantityErrorKey = _product.GetErrorKey(nameof(IProduct.Quantity));

            CreatePositionErrors();

            _product.Updated += OnProductUpdated;

            _check.ProductPositionMap.PositionAdded += OnPositionAdded;
            _check.ProductPositionMap.Updated += OnPositionMapUpdated;

            // Validates once at creation so an invalid quantity shows without waiting for an
            // event.
            InvalidateAsync();
        }

        private void CreatePositionErrors()
        {
            for (int i = 0; i < _check.ProductPositionMap.Positions.Count; i++)
            {
                var position = _check.ProductPositionMap.Positions[i];
                if (IsCurrentProduct(position))
                {
                    AddPositionDataErrorInfo(position);
                }
            }
        }

        private void AddPositionDataErrorInfo(IProductAndPersonPosition position)
        {
            position.Updated += OnPosistionUpdated;
            var personError = _errorInfoProvider.GetPersonError(position.Person);
            // The indexer replaces an existing entry for the same position rather than throwing.
            PositionErrors[position] = new ProductAndPersonPositionDataErrorInfo(_check, position, this, personError);
        }

        private void OnPosistionUpdated(IUpdatable obj)
        {
            Invalidate();
        }

        private void OnPositionAdded(IProductAndPersonPosition position)
        {
            if (IsCurrentProduct(position))
            {
                AddPositionDataErrorInfo(position);
                // An explicit share of the new position counts in the sum of the parts.
                InvalidateAsync();
            }
        }

        private void OnPositionMapUpdated(IUpdatable obj)
        {
            // The map is rebuilt from scratch. The clear queued by DisposePositions runs before
            // the new check because both join the same chain.
            DisposePositions();
            CreatePositionErrors();
            InvalidateAsync();
        }

        private void DisposePositions()
        {
            foreach (var errorItem in PositionErrors)
            {
                errorItem.Key.Updated -= OnPosistionUpdated;
                errorItem.Value.Dispose();
            }
            PositionErrors.Clear();

            // The clear is queued on the chain rather than set directly, so it runs after any
            // pending check instead of being overwritten by it.
            _invalidateTask = _invalidateTask
                .ContinueWith(task =>
                {
                    SetErrorMessage(_productQuantityErrorKey, string.Empty);
                });
        }

        private bool IsCurrentProduct(IProductAndPersonPosition position)
        {
            // Compares Guids, so a different object for the same product still counts.
            return _product.Guid == position.Product.Guid;
        }

        private void OnProductUpdated(IUpdatable obj)
        {
            InvalidateAsync();
        }

        public override void Invalidate()
        {
            InvalidateAsync();
        }

        public IProductAndPersonPositionDataErrorInfo GetPositionError(IProductAndPersonPosition position)
        {
            if (!IsCurrentProduct(position))
            {
                throw new NotSupportedException(LocalizedStrings.Resource.This_product_position_for_another_product);
            }
            // A position of this product that is not yet in the map makes the dictionary indexer
            // throw KeyNotFoundException.
            return PositionErrors[position];
        }

        private void InvalidateAsync()
        {
            _invalidateTask = _invalidateTask
                    .ContinueWith(task =>
                    {
                        var errorMessage = string.Empty;
                        if (_product.Quantity <= 0)
                        {
                            errorMessage = LocalizedStrings.Resource.Quantity_must_be_greater_than_zero;
                        }
                        else
                        {
                            // E.g. quantity 5 with explicit parts 2 and 4 sums to 6 and is an
                            // error. When every position is shared equally the sum is 0 and no
                            // error is set.
                            var sum = _check.ProductPositionMap.Positions
                                .Where(position => IsCurrentProduct(position) && !position.IsAllPersonsEqually)
                                .Sum(position => position.Quantity);
                            if (sum > 0 && _product.Quantity < sum)
                            {
                                errorMessage = LocalizedStrings.Resource.The_quantity_must_be_greater_or_equal_than_a_sum_of_the_parts_of_this_positions;
                            }
                        }

                        SetErrorMessage(_productQuantityErrorKey, errorMessage);
                    });
        }

        public override void Dispose()
        {
            _check.ProductPositionMap.PositionAdded -= OnPositionAdded;
            _check.ProductPositionMap.Updated -= OnPositionMapUpdated;
            _product.Updated -= OnProductUpdated;

            DisposePositions();
        }
    }
}
