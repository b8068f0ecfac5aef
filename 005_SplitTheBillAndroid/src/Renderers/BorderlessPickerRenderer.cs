/*
 * Renders a BorderlessPicker as a native picker field with no background, margins or padding. It
 * then applies the element's horizontal text alignment and font size. The stripping runs only on
 * first attach. Alignment and size are applied to each new element.
 */
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SplitTheBill.Android.Renderers;
using SplitTheBill.Controls;
using System;
using TextAlignment = Xamarin.Forms.TextAlignment;

[assembly: ExportRenderer(typeof(BorderlessPicker), typeof(BorderlessPickerRenderer))]
namespace SplitTheBill.Android.Renderers
{
	public class BorderlessPickerRenderer : PickerRenderer
	{
		public BorderlessPickerRenderer(Context context) : base(context)
		{
		}

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);

			if (e.OldElement == null)
			{
				// Without its background drawable, the picker field shows no border.
				Control.Background = null;
				// Zero margins are set on a copy of the control's layout params. The copy then
				// goes to both the renderer view and the control, so the picker sits flush.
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
            var extendedDatePickerTimePicker = (BorderlessPicker)e.NewElement;

            Control.Gravity = Convert(extendedDatePickerTimePicker.HorizontalTextAlignment);
            // The element's double font size becomes a float for the native TextSize, which is
            // read in scaled pixels.
            Control.TextSize = (float)extendedDatePickerTimePicker.RenderFontSize;
        }

        /// <summary>
        /// Start gives Left, Center gives CenterHorizontal and End gives Right. Any other value
        /// throws.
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
