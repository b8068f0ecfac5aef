/*
 * A list of demo examples that a view binds to, with a command for showing an example.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public interface IDemoExamplesViewModel : IViewModel
    {
        ICommand ShowExampleCommand { get; }
        ObservableCollection<IDemoViewModel> Examples { get; }
    }
}
