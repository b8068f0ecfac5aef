using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditProductPopup : ContentView, IPopup
	{
	}
}
