using System;
using Xamarin.Forms;

namespace SplitTheBill.Controls.Behaviors
{
	/// <summary>
	/// Clears an entry that still shows its default text when it gets focus, and puts the default
	/// back when it loses focus empty.
	/// </summary>
	public class ResetDefaultValueBehavior : Behavior<Entry>
	{
		public static readonly BindableProperty DefaultValueProperty = BindableProperty.Create(nameof(DefaultValue), typeof(string), typeof(ResetDefaultValueBehavior));

		public string DefaultValue
		{
			get { return (string)GetValue(DefaultValueProperty); }
			set { SetValue(DefaultValueProperty, value); }
		}

		protected override void OnAttachedTo(Entry entry)
		{
			base.OnAttachedTo(entry);
			entry.Focused += OnEntryFocused;
			entry.Unfocused += OnEntryUnfocused;
		}

		protected override void OnDetachingFrom(Entry entry)
		{
			entry.Focused -= OnEntryFocused;
			entry.Unfocused -= OnEntryUnfocused;
			base.OnDetachingFrom(entry);
		}

		private void OnEntryFocused(object sender, FocusEventArgs e)
		{
			var entry = (Entry)sender;
			if (entry.Text == DefaultValue)
			{
				entry.Text = string.Empty;
			}
		}

		private void OnEntryUnfocused(object sender, FocusEventArgs e)
		{
			var entry = (Entry)sender;
			if (string.IsNullOrEmpty(entry.Text))
			{
				entry.Text = DefaultValue;
			}
		}
	}
}
