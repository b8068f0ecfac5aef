using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;

namespace SplitTheBill.ViewModels.PCL
{
    /// <summary>
    ///     Пользовательский event.
    /// </summary>
    public interface IEventViewModel : IDisposable
    {
        /// <summary>
        ///     Доменная модель.
        /// </summary>
        /// <returns>.</returns>
        IEvent GetModel();

        /// <summary>
        ///     Название.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Дата.
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        ///     Комманда редактирования.
        /// </summary>
        ICommand EditCommand { get; }
    }
}
