/*
 * Exposes one shared ICommand that pops the current page through the navigation service singleton.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
    public class BackCommand
    {
        public static readonly ICommand Instance = new Command(OnBackCommandExecuted);

        /// <summary>
        /// async void because the Command action cannot return a Task.
        /// </summary>
        private static async void OnBackCommandExecuted(object obj)
        {
            await NavigationService.Instance.PopAsync();
        }
    }
}
