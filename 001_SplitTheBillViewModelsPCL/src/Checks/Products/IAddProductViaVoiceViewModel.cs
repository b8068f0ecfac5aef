using System;
using SplitTheBill.Infrastructure.Speech;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    /// <summary>
    ///     Диалог для добавления продукта голосом.
    /// </summary>
    public interface IAddProductViaVoiceViewModel : IVoiceCommandRecorderViewModel, IViewModel, IDisposable
    {
        /// <summary>
        ///     Построитель комманд.
        /// </summary>
        ISpeechCommandBuilder SpeechCommandBuilder { get; }

        /// <summary>
        ///     Текст, записанный голосом.
        /// </summary>
        string RecordedText { get; }

        /// <summary>
        ///     Голос успешно записан.
        /// </summary>
        event Action RecordVoiceCompleted;
    }
}
