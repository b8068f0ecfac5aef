/*
 * Disposable recorder whose StartRecordingAsync task yields a string; separate calls stop or
 * cancel recording.
 */
using System;
using System.Threading.Tasks;

namespace SplitTheBill.Infrastructure.Localization
{
    public interface IVoiceRecorder: IDisposable
    {
        Task<string> StartRecordingAsync();

        void StopRecording();

        void CancelRecording();
    }
}
