/*
 * Draws a BorderlessDatePicker as a native date field with no background, margin or padding, and
 * applies the element's horizontal alignment and font size. The stripping runs on first attach,
 * when OldElement is null. Alignment and size are set again for every new element. Convert maps
 * the Forms alignment onto Android gravity.
 */
using Android.Content;
using Android.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using TextAlignment = Xamarin.Forms.TextAlignment;

[assembly: ExportRenderer(typeof(BorderlessDatePicker), typeof(BorderlessDatePickerRenderer))]
namespace SplitTheBill.Android.Renderers	
{
    public class BorderlessDatePickerRenderer : DatePickerRenderer
    {
        public BorderlessDatePickerRenderer(Context context) : base(context)
        {}

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement == null)
            {
                // Clearing Background removes the field's default drawable, and the visible border
                // goes with it.
                Control.Background = null;
                // The control's current layout params are copied with zero margins and given to
                // both the renderer and the control, so neither layer adds spacing.
                var layoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;
                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }

            // A detached renderer has no element to align.
            if (e.NewElement == null)
                return;
            var extendedDatePickerTimePicker = (BorderlessDatePicker) e.NewElement;

            Control.Gravity = Convert(extendedDatePickerTimePicker.HorizontalTextAlignment);
            // RenderFontSize is a double, so it is narrowed to float for the TextView TextSize
            // setter, which reads the value as scaled pixels.
            Control.TextSize = (float)extendedDatePickerTimePicker.RenderFontSize;
        }
        /// <summary>
        /// Start maps to absolute Left and End to absolute Right. Any other enum value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private GravityFlags Convert(TextAlignment alignment)
        {
            switch (alignment)
            {
                case Xamarin.Forms.TextAlignment.Start:
                    return GravityFlags.Left;
                case Xamarin.Forms.TextAlignment.Center:
                    return GravityFlags.CenterHorizontal;
                case Xamarin.Forms.TextAlignment.End:
                    return GravityFlags.Right;
                default:
                    throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null);
            }
        }
    }
}
