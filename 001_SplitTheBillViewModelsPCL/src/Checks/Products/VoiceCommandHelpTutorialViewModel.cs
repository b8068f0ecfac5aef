/*
 * Steps through the voice-command help pages as a modal tutorial, tracking the shown page by
 * index. Next advances through the pages, and the last page's button reads OK. Pressing it past
 * the end records in settings that voice commands were used, then closes the modal. Back moves one
 * page back or, on the first page, closes the modal without touching settings.
 */
using System.Windows.Input;
using Xamarin.Forms;
using SplitTheBill.Infrastructure;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class VoiceCommandHelpTutorialViewModel : ObservableObject, IVoiceCommandHelpTutorialViewModel, IPreventBackPressedNavigation
	{
		public VoiceCommandHelpTutorialViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
			HelpPages = VoiceCommandHelpItemViewModelCommandsFactory.CreateCommands();
			SelectCurrentPage();

			BackCommand = new Command(OnBack);
			NextCommand = new Command(OnNext);
		}

		public IVoiceCommandHelpItemViewModel[] HelpPages { get; }

		public IVoiceCommandHelpItemViewModel CurrentHelpPageViewModel
		{
			get => _currentHelpPageViewModel;
			set => SetProperty(ref _currentHelpPageViewModel, value);
		}

		public bool IsBackCommandVisible => _currentHelpPageIndex >= 1;

		public ICommand BackCommand { get; }

		public ICommand NextCommand { get; }

		public string NextCommandText
		{
			get => _nextCommandText;
			set => SetProperty(ref _nextCommandText, value);
		}

		private void OnNext()
		{
			_currentHelpPageIndex++;

			// With five pages, Next on index 4 makes the index 5, which equals the length, so the
			// tutorial finishes instead of selecting a page.
			if (_currentHelpPageIndex == HelpPages.Length)
			{
				ApplicationContext.Instance.SettingsService.Settings.WasVoiceCommandUsed = true;
				_navigationService.PopModalAsync();
				return;
			}

			if (_currentHelpPageIndex < HelpPages.Length)
				SelectCurrentPage();
		}

		private void SelectCurrentPage()
		{
			CurrentHelpPageViewModel = HelpPages[_currentHelpPageIndex];
			RaisePropertyChangedEvent(nameof(IsBackCommandVisible));

			// The last page (index equal to length minus one) gets OK as the button text; every
			// earlier page gets Next.
			if (_currentHelpPageIndex + 1 == HelpPages.Length)
			{
				NextCommandText = Resource.OK;
				return;
			}

			NextCommandText = Resource.Next;
		}

		private void OnBack()
		{
			if (_currentHelpPageIndex == 0)
			{
				_navigationService.PopModalAsync();
				return;
			}

			_currentHelpPageIndex--;
			SelectCurrentPage();
		}

		private readonly INavigationService _navigationService;

		private int _currentHelpPageIndex;

		private IVoiceCommandHelpItemViewModel _currentHelpPageViewModel;

		private string _nextCommandText;
	}
}
