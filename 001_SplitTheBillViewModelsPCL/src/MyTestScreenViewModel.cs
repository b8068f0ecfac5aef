/*
 * A minimal screen view model with one Title, which raises a property change only when the new
 * value differs from the current one.
 */
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Core;

namespace SplitTheBill.ViewModels.PCL
{
    public class MyTestScreenViewModel : ObservableObject, IViewModel
    {
        private string title = "Test Screen!";

        public MyTestScreenViewModel()
        {
        }

        public string Title
        {
            get { return title; }
            set
            {
                if (title == value)
                {
                    return;
                }

                title = value;

                RaisePropertyChangedEvent(nameof(Title));
            }
        }
    }
}
