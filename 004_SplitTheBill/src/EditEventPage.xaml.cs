using SplitTheBill.ViewModels.PCL.Events.Base;
using SplitTheBill.ViewModels.PCL.Events;
using Xamarin.Forms;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.Controls;

namespace SplitTheBill
{
    public partial class EditEventSegmentedPage : BaseContentPage<EditEventSegmentedPageViewModelOld>, IViewFor<EditEventSegmentedPageViewModelOld>
    {
        readonly EditEventSelectedPageType[] _pagesOrders;
        public EditEventSegmentedPage()
        {
            // Builds the XAML tree whose tab bindings and x:Reference lookups depend on this page.
            InitializeComponent();
        }

        /// <summary>
        /// Wired to SelectedIndexChanged in the XAML; tab switching already flows through the
        /// SelectedSegment binding to SelectedPageType.
        /// </summary>
        private void OnMenuSelectedIndexChanged(int index)
        {
        }
    }
}
