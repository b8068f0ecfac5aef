/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its compiled XAML markup.
 */
using SplitTheBill.ViewModels.PCL;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : ContentPage
	{
		public MainPage()
		{
			// Builds the controls declared in XAML; must run before any are used.
			InitializeComponent();
		}
	}
}
