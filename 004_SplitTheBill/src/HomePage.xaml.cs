/*
 * Code-behind for the home page, whose base class ties it to SplitTheBillViewModel; it is also
 * marked as a root navigation page.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.Infrastructure;
using SplitTheBill.Controls.Behaviors;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
    public partial class HomePage : BaseContentPage<SplitTheBillViewModel>, IRootNavigationPage
    {
        public HomePage() : base()
        {
            // Builds the page from its XAML markup, so named elements stay null until this call.
            InitializeComponent();
        }
    }
}
