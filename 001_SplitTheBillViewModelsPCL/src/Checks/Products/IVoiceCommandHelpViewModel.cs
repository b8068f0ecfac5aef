/*
 * A titled list of voice-command help items, with a command that opens one item and an OK command.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IVoiceCommandHelpViewModel : IViewModel
    {
        string Title { get; }
        IVoiceCommandHelpItemViewModel[] Commands { get; }

        ICommand OkCommand { get; }
        ICommand OpenHelpItemCommand { get; }
    }
}
