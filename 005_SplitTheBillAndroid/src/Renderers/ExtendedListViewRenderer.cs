/*
 * When an ExtendedListView has scrolling turned off, a tap counts only if the finger lifts over
 * the same row it went down on. Otherwise the Up event is swallowed. With scrolling on, or for
 * another element type, touches pass through unchanged.
 */
using Android.Content;
using Android.Views;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedListView), typeof(ExtendedListViewRenderer))]
namespace SplitTheBill.Android.Renderers
{
    public class ExtendedListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// The row index under the most recent Down. The following Up is compared against it.
        /// </summary>
        private int _mPosition;

        public ExtendedListViewRenderer(Context context) : base(context)
        { }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            var extendedListView = Element as ExtendedListView;
            if (extendedListView == null || extendedListView.IsScrollEnabled)
                return base.DispatchTouchEvent(e);

            if (e.ActionMasked == MotionEventActions.Down)
            {
                _mPosition = Control.PointToPosition((int)e.GetX(), (int)e.GetY());
                return base.DispatchTouchEvent(e);
            }
            if (e.ActionMasked == MotionEventActions.Move)
                return base.DispatchTouchEvent(e);
            if (e.ActionMasked == MotionEventActions.Up)
            {
                // For example, Down on row 2 and Up on row 4 give different positions, so the Up
                // never reaches the list and no item tap fires.
                if (Control.PointToPosition((int)e.GetX(), (int)e.GetY()) == _mPosition)
                    return base.DispatchTouchEvent(e);

                //Disables tap event when the user scrolls.
                Pressed = false;
                // Clearing Pressed and redrawing drops the pressed look left over from the Down.
                // Returning true marks the Up as handled.
                Invalidate();
                return true;
            }

            return base.DispatchTouchEvent(e);
        }
    }
}
