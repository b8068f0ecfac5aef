/*
 * A Xamarin.Forms content view whose controls are built from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResultsPage : ContentView
	{
		public ResultsPage ()
		{
			InitializeComponent ();
		}
	}
}
