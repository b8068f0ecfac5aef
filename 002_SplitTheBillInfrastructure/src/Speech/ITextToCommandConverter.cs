/*
 * Turns a text string into an ISpeechCommand through a single Convert call.
 */
namespace SplitTheBill.Infrastructure.Speech
{
    public interface ITextToCommandConverter
    {
        ISpeechCommand Convert(string text);
    }
}
