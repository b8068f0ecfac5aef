/*
 * Builds the tabbed root page and gives it a view model created with the shared navigation service
 * instance. The page's bindings resolve against that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SplitTheBill.Controls;
using SplitTheBill.ViewModels.Navigation;
using SplitTheBill.ViewModels.PCL;

namespace SplitTheBill
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SplitTheBillPage : TabbedPage, IRootNavigationPage
	{
        SplitTheBillViewModel _viewModel;

        public SplitTheBillViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }

            // Setting the view model also makes it the BindingContext, so the page's bindings
            // follow whichever view model is assigned.
            set
            {
                _viewModel = value;
                BindingContext = _viewModel;
            }
        }

        public SplitTheBillPage ()
		{
			InitializeComponent ();

            ViewModel = new SplitTheBillViewModel(NavigationService.Instance);
		}
	}
}
