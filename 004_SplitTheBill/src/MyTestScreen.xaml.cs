/*
 * Code-behind for a XAML page typed to MyTestScreenViewModel through BaseContentPage, whose XAML
 * is compiled at build time.
 */
using SplitTheBill.ViewModels.PCL;
using SplitTheBill.Controls;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyTestScreen : BaseContentPage<MyTestScreenViewModel>
    {
        public MyTestScreen()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
