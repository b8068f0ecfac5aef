/*
 * Links one product to one person inside the position map named by MapGuid, together with the
 * share of the product that person takes.
 */
using System;

namespace SplitTheBill.Domain.Interfaces
{
    public interface IProductAndPersonPosition : IUpdatable
    {
        Guid Guid { get; }

        Guid MapGuid { get; }

        IProduct Product { get; }

        IPerson Person { get; }

        bool IsAllPersonsEqually { get; set; }

        /// <summary>
        /// Proportion of product
        /// </summary>
        double Quantity { get; set; }
    }
}
