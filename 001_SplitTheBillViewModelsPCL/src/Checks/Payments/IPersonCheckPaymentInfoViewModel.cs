using System;

namespace SplitTheBill.ViewModels.PCL.Checks.Payments
{
    /// <summary>
    ///     Информация о людях, которые оплатили ужин.
    /// </summary>
    public interface IPersonCheckPaymentInfoViewModel : IDisposable
    {
        /// <summary>
        ///     Имя человека.
        /// </summary>
        string PersonName { get; }

        /// <summary>
        ///     Сколько заплатил человек.
        /// </summary>
        double Paid { get; set; }

        /// <summary>
        ///     Человек заплатил.
        /// </summary>
        bool IsPaid { get; set; }
    }
}
