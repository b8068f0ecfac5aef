using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL
{
    /// <summary>
    ///     Сервис для отображения всплывающих сообщений, подсказок.
    /// </summary>
    public interface IToolTipService
    {
        /// <summary>
        ///     Текущая поднятая вьюмодель ошибки.
        /// </summary>
        IErrorViewModel CurrentErrorViewModel { get; }

        /// <summary>
        ///     Показать ошибочное сообщение.
        /// </summary>
        /// <param name="errorViewModel">Вьюмодель ошибки.</param>
        void ShowError(IErrorViewModel errorViewModel);

        /// <summary>
        ///     Сокрыть ошибочное сообщение.
        /// </summary>
        /// <param name="errorViewModel">Вьюмодель ошибки.</param>
        /// <remarks>Необходимо сообщать, какую ошибку нужно скрыть, для того, чтобы надежно организовать ссылки друг на друга.</remarks>
        void Hide(IErrorViewModel errorViewModel);

        /// <summary>
        ///     Текущее сообщение об ошибке изменилось.
        /// </summary>
        event System.Action CurrentErrorViewModelChanged;
    }
}
