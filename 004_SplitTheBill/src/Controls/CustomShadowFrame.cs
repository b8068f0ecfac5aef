/*
 * A Frame carrying bindable border color, border width and radius; the class only stores these
 * values and draws nothing with them itself.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class CustomShadowFrame : Frame
	{
		public static readonly BindableProperty CustomBorderColorProperty = BindableProperty.Create(nameof(CustomBorderColor), typeof(Color), typeof(CustomShadowFrame), Color.Default);

		/// <summary>
		/// The default is written 0d so its type matches double; a default of another type makes
		/// BindableProperty.Create throw.
		/// </summary>
		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CustomShadowFrame), 0d);

		/// <summary>
		/// Separate from Frame's own CornerRadius; setting one leaves the other unchanged.
		/// </summary>
		public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(double), typeof(CustomShadowFrame), 0d);

		public Color CustomBorderColor
		{
			get { return (Color)GetValue(CustomBorderColorProperty); }
			set { SetValue(CustomBorderColorProperty, value); }
		}

		public double BorderWidth
		{
			get { return (double)GetValue(BorderWidthProperty); }
			set { SetValue(BorderWidthProperty, value); }
		}

		public double Radius
		{
			get { return (double)GetValue(RadiusProperty); }
			set { SetValue(RadiusProperty, value); }
		}
	}
}
