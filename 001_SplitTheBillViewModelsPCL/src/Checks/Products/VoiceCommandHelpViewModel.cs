/*
 * Lists the voice-command help pages under a localized title. Opening one pushes it as a modal
 * page, and OK pops this modal.
 */
using SplitTheBill.LocalizedStrings;
using SplitTheBill.ViewModels.Navigation;
using System.Windows.Input;
using Xamarin.Forms;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class VoiceCommandHelpViewModel : ObservableObject, IVoiceCommandHelpViewModel
	{
		private readonly INavigationService _navigationService;

		public VoiceCommandHelpViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
			Commands = VoiceCommandHelpItemViewModelCommandsFactory.CreateCommands();

			OkCommand = new Command(OnOkCommandExecuted);
			OpenHelpItemCommand = new Command(OnOpenHelpItem, o => o != null);
		}

		private async void OnOpenHelpItem(object item)
		{
			// The cast needs the concrete class, so the command parameter must be one of the items
			// from Commands. The command's guard only rules out null.
			var helpItemViewModel = (VoiceCommandHelpItemViewModel)item;
			await _navigationService.PushModalAsync(helpItemViewModel);
		}

		private void OnOkCommandExecuted()
		{
			_navigationService.PopModalAsync();
		}

		public string Title => Resource.Help;

		public IVoiceCommandHelpItemViewModel[] Commands { get; }

		public ICommand OkCommand { get; }

		public ICommand OpenHelpItemCommand { get; }
	}
}
