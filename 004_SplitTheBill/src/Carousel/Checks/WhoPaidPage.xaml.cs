/*
 * A page typed to WhoPaidViewModel through BaseContentPage; its constructor just loads the XAML
 * layout.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Checks.Payments;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
    public partial class WhoPaidPage :BaseContentPage<WhoPaidViewModel>
    {
        #region Constructor

        public WhoPaidPage()
        {
            // Builds the controls declared in the paired XAML, so code using them must run after
            // this call.
            InitializeComponent();
        }

        #endregion
    }
}
