using Android.Content;
using Android.Views;
using SplitTheBill.Android.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(CustomButtonRenderer))]
namespace SplitTheBill.Android.Renderers
{
    /// <summary>
    /// Replaces the renderer for every Button. It adds a press-scale animation and sends the click
    /// (the command and Clicked) on touch-up.
    /// </summary>
    public class CustomButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // Detaching from the old element first keeps one native control from ending up with
            // two touch handlers.
            if (e.OldElement != null)
            {
                Control.Touch -= CustomButtonOnTouch;
            }
            if (e.NewElement != null)
            {
                Control.Touch += CustomButtonOnTouch;
            }
        }

        private void CustomButtonOnTouch(object sender, global::Android.Views.View.TouchEventArgs touchEventArgs)
        {
            if (touchEventArgs.Event.Action == MotionEventActions.Down)
            {
                // Shrinks to 95% over 50 ms on press.
                Element.ScaleTo(0.95, 50, Easing.CubicOut);
            }
            else if (touchEventArgs.Event.Action == MotionEventActions.Up)
            {
                Element.ScaleTo(1, 50, Easing.CubicIn);
                // The touch is handled here, so the native click never comes: the click is sent on
                // touch-up, even when the finger is lifted outside the button.
                Element.SendClicked();
            }
            else if (touchEventArgs.Event.Action == MotionEventActions.Cancel)
            {
                Element.ScaleTo(1, 50, Easing.CubicIn);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
                Control.Touch -= CustomButtonOnTouch;

            base.Dispose(disposing);
        }
    }
}
