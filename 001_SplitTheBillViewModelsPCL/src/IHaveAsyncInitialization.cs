using System.Threading.Tasks;

namespace SplitTheBill.ViewModels.PCL
{
    /// <summary>
    ///     Вьюмодель, которая должна дождаться завершения своей асинхронной работы для дальнейшего взаимодействия.
    /// </summary>
    public interface IHaveAsyncInitialization
    {
        /// <summary>
        ///     Успешное завершение асинхронной инициализации.
        /// </summary>
        bool IsInitializeCompleted { get; }

        /// <summary>
        ///     Задача для инициализации.
        /// </summary>
        Task InitializationTask { get; }
    }
}
