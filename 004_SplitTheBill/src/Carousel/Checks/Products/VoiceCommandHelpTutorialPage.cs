/*
 * XAML page, compiled at build time, that gives VoiceCommandHelpTutorialViewModel as the type
 * argument to ViewModelPage.
 */
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VoiceCommandHelpTutorialPage : SplitTheBill.Controls.ViewModelPage<VoiceCommandHelpTutorialViewModel>
    {
        public VoiceCommandHelpTutorialPage()
        {
            // Builds the compiled XAML layout, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
