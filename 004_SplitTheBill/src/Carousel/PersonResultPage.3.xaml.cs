using Xamarin.Forms;
using SplitTheBill.Controls;
using SplitTheBill.ViewModels.PCL.Events.Calculated;

namespace SplitTheBill.Carousel
{
    public partial class PersonResultPage : BaseContentPage<PersonResultViewModel>
    {
    }
}
