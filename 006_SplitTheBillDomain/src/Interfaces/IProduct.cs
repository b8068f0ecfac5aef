using System;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IProduct : IUpdatable
    {
        Guid Guid { get; }

        Guid CheckGuid { get; set; }

        string Name { get; set; }

        double Price { get; set; }

        /// <summary>
        /// Count of the product category. 0.5 means just half of the product.
        /// </summary>
        double Quantity { get; set; }

        /// <summary>
        /// When set, the product is split equally between persons rather than by explicit shares.
        /// </summary>
        bool IsSharingEqually { get; set; }
    }
}
