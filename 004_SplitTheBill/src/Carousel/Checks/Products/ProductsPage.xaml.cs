/*
 * Code-behind for a XAML page built on BaseContentPage with ProductsViewModel as its type
 * argument; its only work is loading its markup.
 */
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Checks.Products;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsPage : BaseContentPage<ProductsViewModel>
    {
        public ProductsPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this call
            // has run.
            InitializeComponent();
        }
    }
}
