/*
 * A Xamarin.Forms view whose only state is a bindable AdUnitId string, empty by default.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
    public class AdMobView: View
    {
        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(
            nameof(AdUnitId),
            typeof(string),
            typeof(AdMobView),
            string.Empty);

        public AdMobView()
        {
            // Starts hidden, so the view takes no layout space until something sets IsVisible to
            // true.
            IsVisible = false;
        }

        public string AdUnitId
        {
            get { return (string) GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }
    }
}
