/*
 * Wizard page for the transfers step, which has its bound view model recalculate each time the
 * page appears.
 */
using SplitTheBill.ViewModels.PCL.Wizard;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Views.Wizard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfersStepView : Controls.ViewModelPage<TransfersStepViewModel>
    {
        public TransfersStepView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Any other binding context gives null here, so recalculation is skipped.
            var vm = (BindingContext as TransfersStepViewModel);

            vm?.Recalculate();
        }
    }
}
