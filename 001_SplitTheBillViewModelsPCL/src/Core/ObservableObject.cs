/*
 * Base class for view models that report property changes. Derived setters call SetProperty or
 * RaisePropertyChangedEvent, and the compiler fills in the caller's property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SplitTheBill.ViewModels.PCL.Core
{
    public abstract class ObservableObject: INotifyPropertyChanged
    {
        protected void RaisePropertyChangedEvent([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaiseAllPropertiesChanged()
        {
            // An empty property name tells binding listeners that every property changed.
            RaisePropertyChangedEvent(string.Empty);
        }

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses object.Equals, so value types are boxed and null on both sides counts as equal,
            // which raises nothing.
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            RaisePropertyChangedEvent(propertyName);
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
