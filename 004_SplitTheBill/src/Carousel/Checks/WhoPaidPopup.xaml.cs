/*
 * Closes the who-paid popup on button click by hiding the EditCheckPage shadow, telling its view
 * model the dialog is finished, then sliding Popup off screen over 300 ms.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WhoPaidPopup : ContentView, IPopup
    {
        public WhoPaidPopup()
        {
            InitializeComponent();
        }

        private void OnWhoPaidPopupButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        public async void Close()
        {
            // The page steps are skipped when the view isn't two levels under an EditCheckPage.
            if (Parent?.Parent is EditCheckPage page)
            {
                page.IsPopupShadowVisible = false;
                page.ViewModel?.FinishWhoPaidDialog();
            }

            // Starts one unit below the screen's bottom edge, so the popup ends fully out of view.
            var targetRect = new Rectangle(new Point(0, App.ScreenHeight + 1), new Size(App.ScreenWidth + 1, App.ScreenHeight + 1));

            await Popup.LayoutTo(targetRect, 300, Easing.BounceOut);
        }
    }
}
