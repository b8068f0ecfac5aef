namespace SplitTheBill.ViewModels.PCL.Carousel
{
    /// <summary>
    ///     Пользовательский трансфер денег.
    /// </summary>
    public interface IMoneyTransferItemViewModel
    {
        /// <summary>
        ///     Текст, выводимый на экран.
        /// </summary>
        string Description { get; }

        /// <summary>
        ///     Сумма денег.
        /// </summary>
        double Amount { get; }

        /// <summary>
        ///     Сумма положительна.
        /// </summary>
        bool IsPositiveSum { get; }
    }
}
