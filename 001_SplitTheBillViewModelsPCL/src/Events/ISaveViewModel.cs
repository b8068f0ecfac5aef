/*
 * A savable page with change notification: save and close commands, a creating flag, a force-save
 * flag set through SetForceSaveIfNeeded, and an OnClosePage hook.
 */
using System.ComponentModel;
using System.Windows.Input;

namespace SplitTheBill.ViewModels.PCL.Events
{
    public interface ISaveViewModel : INotifyPropertyChanged
    {
        bool IsCreating { get; }

        ICommand SaveCommand { get; }
        ICommand CloseCommand { get; }
        
        bool IsForceSave { get; }
        void SetForceSaveIfNeeded();

        void OnClosePage();
    }
}
