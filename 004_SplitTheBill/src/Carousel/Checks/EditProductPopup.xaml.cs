/*
 * Dismisses a popup: a tap outside it calls Close, which hides the page shadow and slides the view
 * off screen.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SplitTheBill.Carousel.Checks
{
    public partial class EditProductPopup : ContentView, IPopup
    {

        #region Event handlers

        void OnOutSidePopupClicked(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Public methods

        public async void Close()
        {
            // The shadow is cleared only when the grandparent is an EditCheckPage; otherwise the
            // slide still runs.
            if (Parent?.Parent is EditCheckPage page)
            {
                page.IsPopupShadowVisible = false;
            }

            // Placing the top at ScreenHeight + 1 puts the view wholly below the visible area.
            var hideBounds = new Rectangle(new Point(0, App.ScreenHeight + 1), new Size(App.ScreenWidth + 1, App.ScreenHeight + 1));
            await This.LayoutTo(hideBounds, 300, Easing.BounceOut);
        }

        #endregion
    }
}
