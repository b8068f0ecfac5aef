/*
 * Xamarin.Forms content view whose layout comes entirely from its XAML markup.
 */
using Xamarin.Forms;

namespace SplitTheBill.Carousel.Checks.Products
{
	public partial class VoiceCommandHelpItemView : ContentView
	{
		/// <summary>
		/// Builds the controls declared in that markup; without this call the view stays empty.
		/// </summary>
		public VoiceCommandHelpItemView() => InitializeComponent();
	}
}
