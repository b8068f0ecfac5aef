/*
 * Xamarin.Forms page whose generic base is typed with UsedProductsViewModel; it only builds its
 * XAML-defined layout.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Carousel.Persons;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Persons
{
    public partial class UsedProductsPage : BaseContentPage<UsedProductsViewModel>
    {
        public UsedProductsPage()
        {
            // Loads the companion XAML markup; without this call the page's declared controls are
            // never created.
            InitializeComponent();
        }
    }
}
