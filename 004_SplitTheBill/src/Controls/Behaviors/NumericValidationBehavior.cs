using System.Globalization;
using Xamarin.Forms;

namespace SplitTheBill.Controls.Behaviors
{
	/// <summary>
	/// Keeps an entry's text a number: a change that is not one is undone.
	/// </summary>
	public class NumericValidationBehavior : Behavior<Entry>
	{
		protected override void OnAttachedTo(Entry entry)
		{
			base.OnAttachedTo(entry);
			entry.TextChanged += OnEntryTextChanged;
		}

		protected override void OnDetachingFrom(Entry entry)
		{
			entry.TextChanged -= OnEntryTextChanged;
			base.OnDetachingFrom(entry);
		}

		private static void OnEntryTextChanged(object sender, TextChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(e.NewTextValue) || double.TryParse(e.NewTextValue, NumberStyles.Number, CultureInfo.CurrentCulture, out _))
			{
				return;
			}
			((Entry)sender).Text = e.OldTextValue;
		}
	}
}
