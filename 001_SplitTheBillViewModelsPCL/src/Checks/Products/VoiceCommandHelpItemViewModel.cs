/*
 * Holds the texts of one voice-command help page: an explanation, an example phrase and the result
 * that phrase produces. Its close command pops the top modal page through the shared navigation
 * service instance.
 */
using SplitTheBill.Infrastructure;
using SplitTheBill.ViewModels.Navigation;
using System.Windows.Input;
using Xamarin.Forms;
using SplitTheBill.ViewModels.PCL.Core;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
	public class VoiceCommandHelpItemViewModel : IVoiceCommandHelpItemViewModel
	{
		public VoiceCommandHelpItemViewModel(string info, string commandText, string resultText)
		{
			Info = info;
			CommandText = commandText;
			ResultText = resultText;
			CloseCommand = new Command(OnClose);
		}

		private async void OnClose()
		{
			await NavigationService.Instance.PopModalAsync();
		}

		public string Info { get; }

		public string CommandText { get; }

		public string ResultText { get; }

		public ICommand CloseCommand { get; }
	}
}
