/*
 * A disposable carousel page with a title and a command for adding an item.
 */
using System;
using System.Windows.Input;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public interface ICarouselItemViewModel : IDisposable
    {
        string Title { get; }
        ICommand AddItemCommand { get; }
    }
}
