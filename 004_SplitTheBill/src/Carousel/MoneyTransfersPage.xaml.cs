/*
 * Shows a money-transfers page whose list view's height follows the number of transfers, bound
 * each time the page appears.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Carousel;

namespace SplitTheBill.Carousel
{
	public partial class MoneyTransfersPage : BaseContentPage<MoneyTransfersViewModel>
	{
		public MoneyTransfersPage ()
		{
            // Loads the XAML, which creates FromTransfersListView before OnAppearing binds it.
            InitializeComponent ();
		}

	    protected override void OnAppearing()
	    {
	        base.OnAppearing();
            
            // HeightRequest is recomputed by ListViewHeightConverter from Transfers.Count and the
            // parameter 60 whenever the count changes.
            FromTransfersListView.SetBinding(HeightRequestProperty, new Binding("Transfers.Count", mode: BindingMode.OneWay, converter: ListViewHeightConverter.Instance, converterParameter: 60));
        }
	}
}
