/*
 * Welcome page declared with WelcomeViewModel as BaseContentPage's type argument.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Demo;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
	public partial class WelcomePage : BaseContentPage<WelcomeViewModel>
	{
	    public WelcomePage()
	    {
	        // Builds the page's controls from its XAML markup.
	        InitializeComponent();
	    }
	}
}
