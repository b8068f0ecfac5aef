/*
 * Draws a border by filling its own background and insetting its content by BorderWidth through
 * Padding, so the background shows as a frame around the content. The fill colour is BorderColor
 * while IsSelected is true and BorderUnselectedColor otherwise. OnPropertyChanged re-applies the
 * colour when either colour or the selection flag changes, and copies BorderWidth to Padding when
 * the width changes.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class BorderView : ContentView
	{
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor),
			typeof(Color),
			typeof(BorderView),
			Color.Black,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty BorderUnselectedColorProperty = BindableProperty.Create(nameof(BorderUnselectedColor),
			typeof(Color),
			typeof(BorderView),
			Color.Transparent,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected),
			typeof(bool),
			typeof(BorderView),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: IsSelectedChanged);

		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth),
			typeof(Thickness),
			typeof(BorderView),
			new Thickness(1),
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// Runs on every IsSelected change. OnPropertyChanged also reacts to IsSelected, so the
		/// colour can be applied twice; that is harmless, because the result is the same.
		/// </summary>
		private static void IsSelectedChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as BorderView).UpdateBorderColor();
		}

		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public Color BorderUnselectedColor
		{
			get { return (Color)GetValue(BorderUnselectedColorProperty); }
			set { SetValue(BorderUnselectedColorProperty, value); }
		}

		public Thickness BorderWidth
		{
			get { return (Thickness)GetValue(BorderWidthProperty); }
			set { SetValue(BorderWidthProperty, value); }
		}

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Matches against the bindable property names as strings, so renaming a property
			// requires updating these literals.
			if ("BorderColor".Equals(propertyName) || "BorderUnselectedColor".Equals(propertyName) || "IsSelected".Equals(propertyName))
			{
				UpdateBorderColor();
			}

			if ("BorderWidth".Equals(propertyName))
			{
				// Padding equals the border width, so a width of 1 leaves a one-unit strip of
				// background visible on each side.
				Padding = BorderWidth;
			}
		}

		private void UpdateBorderColor()
		{
			if (IsSelected)
			{
				this.BackgroundColor = BorderColor;
			}
			else
			{
				this.BackgroundColor = BorderUnselectedColor;
			}
		}
	}
}
