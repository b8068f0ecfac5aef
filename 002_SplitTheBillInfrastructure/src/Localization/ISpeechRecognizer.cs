/*
 * Entry point with an availability flag, an authorization request and a factory for voice
 * recorders.
 */
namespace SplitTheBill.Infrastructure.Localization
{
    public interface ISpeechRecognizer
    {
        bool IsAvailable { get; }

        void RequestAuthorization();

        IVoiceRecorder CreateRecorder();
    }
}
