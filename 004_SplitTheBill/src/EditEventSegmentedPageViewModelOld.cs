using SplitTheBill.ViewModels.Navigation;

namespace SplitTheBill
{
    /// <summary>
    /// Empty type; implementing IViewModel is its only role.
    /// </summary>
    public class EditEventSegmentedPageViewModelOld : IViewModel
    {
        public EditEventSegmentedPageViewModelOld()
        {
        }
    }
}
