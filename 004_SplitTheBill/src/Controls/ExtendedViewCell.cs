/*
 * View cell adding a bindable background colour for its selected state.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// Use it instead of Xamarin.Forms.ViewCell.
	/// </summary>
	public class ExtendedViewCell : ViewCell
	{
		/// <summary>
		/// Color.Default means no specific selected colour is requested, leaving the platform's own
		/// selection look.
		/// </summary>
		public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create("SelectedBackgroundColor",
																				typeof(Color),
																				typeof(ExtendedViewCell),
																				defaultValue: Color.Default,
																				defaultBindingMode: BindingMode.OneWay);


		public Color SelectedBackgroundColor
		{
			get { return (Color)GetValue(SelectedBackgroundColorProperty); }
			set { SetValue(SelectedBackgroundColorProperty, value); }
		}
	}
}
