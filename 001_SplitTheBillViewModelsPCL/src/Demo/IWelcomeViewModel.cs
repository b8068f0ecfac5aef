/*
 * A welcome screen with a start command and the demo examples list it contains.
 */
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public interface IWelcomeViewModel : IViewModel
    {
        ICommand StartCommand { get; }
        IDemoExamplesViewModel DemoExamplesViewModel { get; }
    }
}
