/*
 * The outcome of a voice command: the recorded text, the command recognised from it, a busy flag,
 * and commands for help, editing and approval.
 */
using System;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IVoiceCommandResultViewModel : IViewModel, IDisposable
    {
        string RecordedText { get; }
        string RecognisedCommandText { get; }
        bool IsBusy { get; }
            
        ICommand HelpCommand { get; }
        ICommand EditCommand { get; }
        ICommand ApproveCommand { get; }
    }
}
