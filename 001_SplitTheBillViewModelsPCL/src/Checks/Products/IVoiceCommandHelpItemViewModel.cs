/*
 * One voice-command help entry: explanatory info, a sample command, the text it produces, and a
 * command that closes the entry.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IVoiceCommandHelpItemViewModel : IViewModel
    {
        string Info { get; }
        string CommandText { get; }
        string ResultText { get; }

        ICommand CloseCommand { get; }
    }
}
