/*
 * Turns a press-and-hold voice gesture into recorded text and a speech command: pressing starts a
 * new recorder and releasing stops it. After a successful recording it stores the text, lets
 * SpeechCommandBuilder try to build a command from it, and raises RecordVoiceCompleted for the
 * page that owns it.
 */
using System;
using System.Windows.Input;
using SplitTheBill.Domain.Interfaces;
using SplitTheBill.Infrastructure;
using SplitTheBill.Infrastructure.Localization;
using SplitTheBill.Infrastructure.Speech;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;
using Command = Xamarin.Forms.Command;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class AddProductViaVoiceViewModel : ObservableObject, IAddProductViaVoiceViewModel
	{
		private readonly ISpeechRecognizer _speechRecognizer;
		private readonly INavigationService _navigationService;
		private readonly ISettings _settings;
		private IVoiceRecorder _recorder;
		private string _recordedText;
		public AddProductViaVoiceViewModel(IEvent @event)
		{
			_settings = ApplicationContext.Instance.SettingsService.Settings;
			_speechRecognizer = ApplicationContext.Instance.SpeechRecognizer;
			_navigationService = NavigationService.Instance;
			SpeechCommandBuilder = new SpeechCommandBuilder(ApplicationContext.Instance.LocalizeSettings, @event);
			PressedVoiceCommand = new Command(OnPressedVoiceCommand);
			ReleasedVoiceCommand = new Command(OnReleasedVoiceCommand);
		}

		private void OnReleasedVoiceCommand()
		{
			_recorder?.StopRecording();
		}

		/// <summary>
		/// Asks for authorization only when the recognizer is not available, then checks again and
		/// gives up if it still is not. While WasVoiceCommandUsed is false, a press only shows the
		/// tutorial and records nothing.
		/// </summary>
		private async void OnPressedVoiceCommand()
		{
			if (!_speechRecognizer.IsAvailable)
			{
				_speechRecognizer.RequestAuthorization();
			}

			if (!_speechRecognizer.IsAvailable)
			{
				return;
			}

			if (!_settings.WasVoiceCommandUsed)
			{
				await _navigationService.PushModalAsync(new VoiceCommandHelpTutorialViewModel(_navigationService));
				return;
			}

			// Each press disposes the previous recorder before creating a new one. When recording
			// or building throws, the later steps are skipped and RecordVoiceCompleted is not
			// raised.
			_recorder?.Dispose();
			_recorder = _speechRecognizer.CreateRecorder();
			try
			{
				var text = await _recorder.StartRecordingAsync();
				RecordedText = text;
				SpeechCommandBuilder.TryBuild(text);
				RaiseRecordVoiceCompleted();
			}
			catch (Exception)
			{
			}
		}

		public ICommand PressedVoiceCommand { get; }

		public ICommand ReleasedVoiceCommand { get; }

		public ISpeechCommandBuilder SpeechCommandBuilder { get; }

		public string RecordedText
		{
			get => _recordedText;
			private set => SetProperty(ref _recordedText, value, nameof(RecordedText));
		}

		public event Action RecordVoiceCompleted;

		private void RaiseRecordVoiceCompleted()
		{
			RecordVoiceCompleted?.Invoke();
		}

		/// <summary>
		/// Only the most recent recorder is left to cancel and dispose; each press disposed the one
		/// before.
		/// </summary>
		public void Dispose()
		{
			_recorder?.CancelRecording();
			_recorder?.Dispose();
		}
	}
}
