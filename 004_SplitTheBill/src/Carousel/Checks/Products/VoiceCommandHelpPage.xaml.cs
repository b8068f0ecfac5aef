/*
 * Xamarin.Forms page for voice command help whose XAML bindings follow whichever view model is
 * assigned through ViewModel.
 */
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VoiceCommandHelpPage : ContentPage, IViewFor<VoiceCommandHelpViewModel>
    {
        public VoiceCommandHelpPage()
        {
            InitializeComponent();
        }

        private VoiceCommandHelpViewModel _viewModel;

        public VoiceCommandHelpViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                // Setting BindingContext here makes every XAML binding re-resolve against the new
                // view model; assigning null clears them.
                this.BindingContext = _viewModel;
            }
        }
    }
}
