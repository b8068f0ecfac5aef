/*
 * Code-behind for a XAML page whose generic base takes DemoExamplesViewModel; it only loads its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace SplitTheBill
{
	using ViewModels.PCL.Demo;

    public partial class DemoExamplesPage : Controls.BaseContentPage<DemoExamplesViewModel>
	{
        public DemoExamplesPage()
        {
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
