/*
 * One shared command that pushes a new settings page; its handler is async void, so whoever
 * executes the command does not await the push.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Settings;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
    public class SettingsCommand
    {
        public static readonly ICommand Instance = new Command(OnSettingsCommandExecuted);

        private static async void OnSettingsCommandExecuted(object obj)
        {
            await NavigationService.Instance.PushAsync(new SettingsViewModel());
        }
    }
}
