/*
 * Content page whose content is loaded only from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SplitTheBill.ViewModels.PCL;

namespace SplitTheBill
{
	public partial class TestContentPage : ContentPage
	{
		public TestContentPage ()
		{
			InitializeComponent ();
		}
	}
}
