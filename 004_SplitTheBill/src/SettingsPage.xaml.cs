/*
 * Defines the XAML-backed settings page, whose base class is parameterised by SettingsViewModel.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Settings;
using Xamarin.Forms.Xaml;

namespace SplitTheBill
{
    public partial class SettingsPage : BaseContentPage<SettingsViewModel>
    {
        public SettingsPage()
        {
            // Builds the controls declared in the page's XAML, so they exist before use.
            InitializeComponent();
        }
    }
}
