/*
 * List view adding a bindable IsScrollEnabled flag for rendering to honour.
 */
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	public class ExtendedListView : ListView
	{
		/// <summary>
		/// Defaults to true, so lists scroll unless a page turns scrolling off.
		/// </summary>
		public static readonly BindableProperty IsScrollEnabledProperty = BindableProperty.Create("IsScrollEnabled",
																					typeof(bool),
																					typeof(ExtendedListView),
																					defaultValue: true,
																					defaultBindingMode: BindingMode.OneWay);

		public bool IsScrollEnabled
		{
			get { return (bool)GetValue(IsScrollEnabledProperty); }
			set { SetValue(IsScrollEnabledProperty, value); }
		}
	}
}
