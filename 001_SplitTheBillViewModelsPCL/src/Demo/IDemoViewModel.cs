/*
 * A named demo example that exposes a view model Instance and an Edit method returning one.
 */
using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill.ViewModels.PCL.Demo
{
    public interface IDemoViewModel
    {
        IViewModel Edit();
        IViewModel Instance { get; }
        string Name { get; }
    }
}
