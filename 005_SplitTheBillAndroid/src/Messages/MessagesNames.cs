/*
 * Declares the constant string key that names the voice recognition result message.
 */
namespace SplitTheBill.Android.Messages
{
    public static class MessagesNames
    {
        public const string VoiceResultMessage = "VOICE_RESULT_MESSAGE";
    }
}
