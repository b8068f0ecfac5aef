/*
 * Date picker carrying a plain font size and text alignment for rendering.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class BorderlessDatePicker : DatePicker
	{
		public double RenderFontSize { get; set; } = 14;

		public TextAlignment HorizontalTextAlignment { get; set; } = TextAlignment.Center;
	}
}
