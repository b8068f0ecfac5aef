/*
 * Compiled-XAML page typed to its view model through the generic ViewModelPage base, adding no
 * logic of its own.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VoiceCommandHelpItemPage : ViewModelPage<VoiceCommandHelpItemViewModel>
    {
		public VoiceCommandHelpItemPage ()
		{
			// Builds the XAML-declared visual tree, so named elements are null until this call
			// returns.
			InitializeComponent ();
		}
	}
}
