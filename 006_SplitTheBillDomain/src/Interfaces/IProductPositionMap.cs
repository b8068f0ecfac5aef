/*
 * Contract for a per-check collection of product-to-person positions, tied to its check by
 * CheckGuid. Positions are added one at a time and announced through PositionAdded, but removed in
 * batches.
 */
using System;
using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IProductPositionMap : IUpdatable, IDisposable
    {
        Guid Guid { get; }

        /// <summary>
        /// Guid of check
        /// </summary>
        Guid CheckGuid { get; }
        
        IList<IProductAndPersonPosition> Positions { get; }

        void AddPosition(IProductAndPersonPosition productAndPersonPosition);

        void RemovePositions(IEnumerable<IProductAndPersonPosition> productAndPersonPosition);

        event Action<IProductAndPersonPosition> PositionAdded;
    }
}
