/*
 * Displays one person's calculated result and makes its two list views take their height from
 * their item counts, so each list grows with its content.
 */
using SplitTheBill.Controls;
using SplitTheBill.Converters;
using SplitTheBill.ViewModels.PCL.Events.Calculated;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel
{
    public partial class PersonResultPage : BaseContentPage<PersonResultViewModel>
    {
        public PersonResultPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Each binding runs Count through the shared converter, with 60 as its parameter, to
            // get the height request; OneWay means only count changes push new heights.
            PositionsListView.SetBinding(HeightRequestProperty, new Xamarin.Forms.Binding("Positions.Count", mode: Xamarin.Forms.BindingMode.OneWay, converter: SimpleListViewWithHeaderHeightConverter.Instance, converterParameter: 60));
            FromTransfersListView.SetBinding(HeightRequestProperty, new Xamarin.Forms.Binding("Transfers.Count", mode: Xamarin.Forms.BindingMode.OneWay, converter: SimpleListViewWithHeaderHeightConverter.Instance, converterParameter: 60));
        }
    }
}
