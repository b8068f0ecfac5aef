/*
 * Toolbar item that shows or hides itself by adding itself to or removing itself from its parent
 * page's ToolbarItems list.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace SplitTheBill.Controls
{
	/// <summary>
	/// Adds new property, which allow to show / hide toolbar item.
	/// </summary>
	public class HideableToolbarItem : ToolbarItem
	{
		public HideableToolbarItem() : base()
		{
			InitVisibility();
		}

		private void InitVisibility()
		{
			// Passes false as the old value so the current IsVisible value is applied as if it had
			// just changed.
			OnIsVisibleChanged(this, false, IsVisible);
		}

		public bool IsVisible
		{
			get { return (bool)GetValue(IsVisibleProperty); }
			set { SetValue(IsVisibleProperty, value); }
		}

		/// <summary>
		/// Defaults to false, so the item stays hidden until IsVisible is set to true.
		/// </summary>
		public static BindableProperty IsVisibleProperty =
				BindableProperty.Create(nameof(IsVisible), typeof(bool),
				typeof(HideableToolbarItem), false, propertyChanged: OnIsVisibleChanged);

		private static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var item = (HideableToolbarItem)bindable;

			// Only an item whose parent is a ContentPage can change that page's toolbar; otherwise
			// the change is ignored.
			if (!(item.Parent is ContentPage page))
			{
				return;
			}

			var toolbarItems = page.ToolbarItems;

			bool show = (bool)newvalue;
			// The Contains checks keep the item from being added twice or removed when absent.
			if (show && !toolbarItems.Contains(item))
			{
				toolbarItems.Add(item);
			}
			else if (!show && toolbarItems.Contains(item))
			{
				toolbarItems.Remove(item);
			}
		}
	}
}
