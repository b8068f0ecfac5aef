/*
 * Code-behind for a content view whose XAML is compiled at build time; its constructor only loads
 * that markup.
 */
using SplitTheBill.Controls;
using SplitTheBill.Controls.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Views.EditEvent
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EventInfoView : ContentView
	{
		public EventInfoView()
		{
			// Builds the controls declared in the XAML; without this call the view has no content.
			InitializeComponent ();
		}
	}
}
