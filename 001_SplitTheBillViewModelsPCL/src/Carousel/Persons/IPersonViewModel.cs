using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Carousel.Persons
{
    /// <summary>
    ///     Вьюмодель человека.
    /// </summary>
    public interface IPersonViewModel : IViewModel, IDisposable
    {
        /// <summary>
        ///     Guid человека
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        ///     Имя человека.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Значение по умолчанию для поля "Делю поровну".
        /// </summary>
        bool IsSharingEquallyByDefault { get; set; }

        /// <summary>
        ///     Существуют продукты для человека. Нужно для отображения кнопки перехода.
        /// </summary>
        bool IsExistsProducts { get; }

        /// <summary>
        ///     Полный режим справки.
        /// </summary>
        bool IsExtendedApplicationMode { get; }

        /// <summary>
        ///     Комманда для перехода к продуктам человека.
        /// </summary>
        ICommand OpenUsedProductsCommand { get; }

        /// <summary>
        ///     Отображение ошибки.
        /// </summary>
        IErrorViewModel ErrorViewModel { get; }

        /// <summary>
        ///     Начать редактировать.
        /// </summary>
        /// <returns>.</returns>
        /// <remarks>После редактирования необходимо сохранить объект с помощью <see cref="GetModel" /></remarks>
        IPersonViewModel Edit();

        /// <summary>
        ///     Получить доменную модель.
        /// </summary>
        /// <returns></returns>
        IPerson GetModel();
    }
}
