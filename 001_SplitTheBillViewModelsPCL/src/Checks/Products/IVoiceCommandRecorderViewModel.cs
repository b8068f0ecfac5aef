/*
 * A voice-recording view model driven by separate press and release commands.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IVoiceCommandRecorderViewModel : IViewModel
    {
        ICommand PressedVoiceCommand { get; }
        ICommand ReleasedVoiceCommand { get; }
    }
}
