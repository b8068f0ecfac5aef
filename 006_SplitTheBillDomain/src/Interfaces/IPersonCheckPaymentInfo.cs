using System;

namespace SplitTheBill.Domain.Interfaces
{
    /// <summary>
    /// How much money the person payed in the check
    /// </summary>
    public interface IPersonCheckPaymentInfo : IUpdatable
    {
        /// <summary>
        /// Unique guid of information about payment
        /// </summary>
        Guid Guid { get; set; }

        /// <summary>
        /// Who paid the money
        /// </summary>
        IPerson Person { get; }

        /// <summary>
        /// How much money has been paid
        /// </summary>
        double Paid { get; set; }

        /// <summary>
        /// If person has already paid
        /// </summary>
        bool IsPaid { get; set; }
    }
}
