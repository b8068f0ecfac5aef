using SplitTheBill.Controls;
using Xamarin.Forms.Xaml;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Events;

namespace SplitTheBill.Views.EditEvent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditEventPage : BaseContentPage<EditEventSegmentedPageViewModel>, IViewFor<EditEventSegmentedPageViewModel>
    {
        public EditEventPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Results are recalculated on every appearance, but only while the results list is
            // visible, so edits made elsewhere reach the amounts owed without computing a hidden
            // list.
            if (BindingContext is EditEventSegmentedPageViewModel viewModel && viewModel.ResultsCarouselItemViewModel.IsResultsListViewVisible)
            {
                viewModel.ResultsCarouselItemViewModel.Recalculate();
            }
        }
    }
}
