/*
 * Android speech entry point for shared code: each CreateRecorder call returns a new
 * DroidVoiceRecorder, which subscribes to voice results as soon as it is built.
 */
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Localization;
using Xamarin.Forms;

namespace SplitTheBill.Android
{
	public class DroidSpeechRecognizer : ISpeechRecognizer
	{
		/// <summary>
		/// Request code passed to StartActivityForResult; MainActivity.OnActivityResult matches on
		/// it to recognise speech results.
		/// </summary>
		public const int VoiceResultCode = 10;
		
		public DroidSpeechRecognizer()
		{
		}

		public bool IsAvailable { get; private set; }

		public void RequestAuthorization()
		{
			string feature = PackageManager.FeatureMicrophone;
			IsAvailable = feature == PackageManager.FeatureMicrophone;
		}

		public IVoiceRecorder CreateRecorder()
			=> new DroidVoiceRecorder();
	}
}
