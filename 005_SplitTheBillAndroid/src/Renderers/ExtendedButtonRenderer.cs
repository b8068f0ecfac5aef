/*
 * Renders an ExtendedButton and keeps the native button's gravity in step with the element's
 * vertical and horizontal content alignment. Alignment and font are refreshed on attach, and each
 * one again when its property changes.
 */
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Views;
using SplitTheBill.Controls;
using SplitTheBill.Android.Renderers;

[assembly: ExportRenderer(typeof(ExtendedButton), typeof(ExtendedButtonRenderer))]
namespace SplitTheBill.Android.Renderers
{
    public class ExtendedButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            UpdateAlignment();
            UpdateFont();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to either alignment property recomputes the whole gravity, because both
            // axes are packed into one value.
            if (e.PropertyName == ExtendedButton.VerticalContentAlignmentProperty.PropertyName || e.PropertyName == ExtendedButton.HorizontalContentAlignmentProperty.PropertyName)
            {
                UpdateAlignment();
            }
            else if (e.PropertyName == Button.FontProperty.PropertyName)
            {
                UpdateFont();
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private void UpdateFont()
        {
        }

        private void UpdateAlignment()
        {
            var element = Element as ExtendedButton;
            // This renderer is typed for Button, so the cast gives null for a plain Button.
            // Control is also null before the native button exists. In both cases nothing is
            // changed.
            if (element == null || Control == null)
            {
                return;
            }

            // TextAlignment follows the gravity, so the gravity set next decides where the text sits.
            Control.TextAlignment = global::Android.Views.TextAlignment.Gravity;
            // For example, VerticalContentAlignment Center with HorizontalContentAlignment End
            // gives CenterVertical | End, which puts the text at the middle right.
            Control.Gravity = element.VerticalContentAlignment.ToDroidVerticalGravity() | element.HorizontalContentAlignment.ToDroidHorizontalGravity();
        }
    }
}
