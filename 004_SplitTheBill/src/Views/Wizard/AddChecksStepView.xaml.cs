/*
 * Passes each appearance of this XAML view on to its AddChecksStepViewModel binding context, so
 * the view model can run its own appearing logic.
 */
using SplitTheBill.ViewModels.PCL.Wizard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Views.Wizard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddChecksStepView
    {
        public AddChecksStepView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The "as" cast gives null when no binding context is set or it is another type, and
            // the call is then skipped.
            var viewModel = this.BindingContext as AddChecksStepViewModel;

            if (viewModel != null)
            {
                viewModel.OnAppearing();
            }
        }
    }
}
