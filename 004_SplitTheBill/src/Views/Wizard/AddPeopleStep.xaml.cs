/*
 * Code-behind for a wizard page typed to AddPeopleStepViewModel through its generic base page,
 * with its layout declared in the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.ViewModels.PCL.Wizard;
using SplitTheBill.Controls;
using SplitTheBill.LocalizedStrings;
using SplitTheBill.Converters;

namespace SplitTheBill.Views.Wizard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPeopleStep : ViewModelPage<AddPeopleStepViewModel>
    {
        public AddPeopleStep()
        {
            // Creates the XAML-declared elements, which are compiled at build time, so they exist
            // before the page is shown.
            InitializeComponent();
        }
    }
}
