/*
 * Wraps Android's speech-recognition activity as an awaitable session. StartRecordingAsync creates
 * a TaskCompletionSource and launches the recognizer through the current MainActivity.
 * MainActivity.OnActivityResult then broadcasts the outcome as VOICE_RESULT_MESSAGE, and
 * OnVoiceResultMessage completes the pending task with the text or an empty string. Each instance
 * subscribes in its constructor and must be disposed to unsubscribe.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Speech;
using SplitTheBill.Android.Messages.VoiceRecognition;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Extensions;
using SplitTheBill.Infrastructure.Localization;
using SplitTheBill.LocalizedStrings;
using Xamarin.Forms;

namespace SplitTheBill.Android
{
	public class DroidVoiceRecorder : IVoiceRecorder, IDisposable
	{
		private readonly ILocalizeSettings _localizeSettings;
		private TaskCompletionSource<string> _taskCompletionSource;

		public DroidVoiceRecorder()
		{
			_localizeSettings = ApplicationContext.Instance.LocalizeSettings;
			// A null source filter accepts messages from any MainActivity, so every live recorder
			// receives each result.
			MessagingCenter.Instance.Subscribe<MainActivity, VoiceResultEventArgs>(this, "VOICE_RESULT_MESSAGE", OnVoiceResultMessage, null);
		}

		private void OnVoiceResultMessage(MainActivity mainActivity, VoiceResultEventArgs args)
		{
			if (!args.IsSuccess)
			{
				// A failed or cancelled recognition completes with an empty string, not an
				// exception.
				_taskCompletionSource?.TrySetResult(string.Empty);
				return;
			}

			// Prefixes every match with a space: ["lunch", "tip"] gives " lunch tip".
			string result = args.Matches.Aggregate(string.Empty, (s, s1) => s + " " + s1);
			// TrySetResult ignores results that arrive after CancelRecording has already completed
			// the task; a recorder that was never started has no task.
			_taskCompletionSource?.TrySetResult(result);
		}

		public Task<string> StartRecordingAsync()
		{
			// A caller still awaiting an earlier session gets an empty string before its task is
			// replaced.
			_taskCompletionSource?.TrySetResult(string.Empty);
			_taskCompletionSource = new TaskCompletionSource<string>();
			StartRecordingAndRecognizing();
			return _taskCompletionSource.Task;
		}

		public void StopRecording()
		{
			// The recognizer activity ends by itself and returns its text through
			// OnActivityResult, so releasing the button leaves the recording to complete there.
		}

		public void CancelRecording()
		{
			// Awaiters of the pending task receive a TaskCanceledException.
			_taskCompletionSource?.TrySetCanceled();
		}
		
		private void StartRecordingAndRecognizing()
		{
			Intent intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
			intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
			string str = SplitTheBill.LocalizedStrings.Resource.Speak;
			intent.PutExtra(RecognizerIntent.ExtraPrompt, str);
			// Values are milliseconds: three seconds of silence end input, and recording lasts at
			// least five seconds.
			intent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 3000);
			intent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 3000);
			intent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 5000);
			intent.PutExtra(RecognizerIntent.ExtraMaxResults, 1);
			string currentLocale = GetCurrentLocale();
			intent.PutExtra(RecognizerIntent.ExtraLanguage, currentLocale);
			AndroidApplicationContext.Instance.CurrentActivity.StartActivityForResult(intent, DroidSpeechRecognizer.VoiceResultCode);
		}

		private string GetCurrentLocale()
		{
			// A Russian culture selects ru-RU; every other culture uses en-US.
			if (_localizeSettings.CurrentCulture.IsRussian())
				return "ru-RU";
			return "en-US";
		}

		public void Dispose()
		{
			// Unsubscribing first stops any further result from reaching this instance before the
			// pending task is cancelled.
			MessagingCenter.Instance.Unsubscribe<MainActivity, VoiceResultEventArgs>(this, "VOICE_RESULT_MESSAGE");
			CancelRecording();
		}
	}
}
