/*
 * Button adding bindable vertical and horizontal content alignment, both centred by default, for
 * rendering to read.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class ExtendedButton : Button
	{
		/// <summary>
		/// Registered with the generic expression-based Create overload, which takes the property
		/// name from the lambda; the default is Center.
		/// </summary>
		public static readonly BindableProperty VerticalContentAlignmentProperty = BindableProperty.Create<ExtendedButton, TextAlignment>(
			p => p.VerticalContentAlignment, TextAlignment.Center);

		public static readonly BindableProperty HorizontalContentAlignmentProperty = BindableProperty.Create<ExtendedButton, TextAlignment>(
			p => p.HorizontalContentAlignment, TextAlignment.Center);

		public TextAlignment VerticalContentAlignment
		{
			get { return (TextAlignment)GetValue(VerticalContentAlignmentProperty); }
			set { SetValue(VerticalContentAlignmentProperty, value); }
		}

		public TextAlignment HorizontalContentAlignment
		{
			get { return (TextAlignment)GetValue(HorizontalContentAlignmentProperty); }
			set { SetValue(HorizontalContentAlignmentProperty, value); }
		}
	}
}
