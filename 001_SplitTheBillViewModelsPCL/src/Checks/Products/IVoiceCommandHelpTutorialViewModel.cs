/*
 * A step-by-step voice-command tutorial that shows one help item at a time with back and next
 * commands, and that also implements IPreventBackPressedNavigation.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Checks.Products
{
    public interface IVoiceCommandHelpTutorialViewModel : IViewModel, IPreventBackPressedNavigation
    {
        IVoiceCommandHelpItemViewModel CurrentHelpPageViewModel { get; }
        bool IsBackCommandVisible { get; }
            
        ICommand BackCommand { get; }
        ICommand NextCommand { get; }
        string NextCommandText { get; }
    }
}
