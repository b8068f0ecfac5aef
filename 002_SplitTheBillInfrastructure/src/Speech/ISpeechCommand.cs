/*
 * Command with a Text, a CanExecute check and an Execute call.
 */
namespace SplitTheBill.Infrastructure.Speech
{
    public interface ISpeechCommand
    { 
        string Text { get; }

        void Execute();

        bool CanExecute();
    }
}
