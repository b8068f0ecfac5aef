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

            // Results are recalculated on every appearance, so edits made elsewhere reach the
            // amounts owed, and results that started empty appear once there is something to show.
            if (BindingContext is EditEventSegmentedPageViewModel viewModel)
            {
                viewModel.ResultsCarouselItemViewModel.Recalculate();
            }
        }
    }
}
