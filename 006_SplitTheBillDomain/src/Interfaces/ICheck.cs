using System;
using System.Collections.Generic;

namespace SplitTheBill.Domain.Interfaces
{
    /// <summary>
    /// A receipt belonging to one event; changes to its payments and products are signalled through
    /// events.
    /// </summary>
    public interface ICheck : IUpdatable
    {
        /// <summary>
        /// Unique guid of check
        /// </summary>
        Guid Guid { get; set; }

        /// <summary>
        /// Guid of event
        /// </summary>
        Guid EventGuid { get; set; }

        string Name { get; set; }

        IReadOnlyCollection<IProduct> Products { get; }

        /// <summary>
        /// Holds who takes which share of each product on this check.
        /// </summary>
        IProductPositionMap ProductPositionMap { get; }

        /// <summary>
        /// Total check sum
        /// </summary>
        double TotalSum { get; }

        /// <summary>
        /// Check sum with discount if it equals to or greater than 0. Othewise <see cref="TotalSum"/>
        /// </summary>
        double TotalSumWithDiscount { get; }

        IReadOnlyCollection<IPersonCheckPaymentInfo> Payments { get; }

        /// <summary>
        /// Percent
        /// </summary>
        double Discount { get; set; }

        /// <summary>
        /// If check has discount
        /// </summary>
        bool HasDiscount { get; set; }

        /// <summary>
        /// Implementations raise PaymentAdded when a payment is added.
        /// </summary>
        void AddPayment(IPersonCheckPaymentInfo paymentInfo);

        void RemovePayment(IPersonCheckPaymentInfo paymentInfo);

        void AddProduct(IProduct product);
        
        /// <summary>
        /// Unlike payments, no removal event is declared for products.
        /// </summary>
        void RemoveProduct(IProduct product);

        event Action<IPersonCheckPaymentInfo> PaymentAdded;

        event Action<IPersonCheckPaymentInfo> PaymentRemoved;

        event Action<IProduct> AddedProduct;
    }
}
