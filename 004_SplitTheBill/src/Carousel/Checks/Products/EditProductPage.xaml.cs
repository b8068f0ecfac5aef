/*
 * Product-editing page that sizes its positions list from the view model's position-person count
 * each time it appears.
 */
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Checks.Products;
using Xamarin.Forms;

namespace SplitTheBill.Carousel.Checks.Products
{
	public partial class EditProductPage : BaseContentPage<IEditProductViewModel>
	{
		public EditProductPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The list height is recomputed through the converter whenever PositionPersons.Count
			// changes, and each appearance replaces the previous binding.
			PositionsListView.SetBinding(HeightRequestProperty, 
					new Binding("PositionPersons.Count", BindingMode.OneWay, ListViewHeightConverter.Instance, 60));
		}
	}
}
